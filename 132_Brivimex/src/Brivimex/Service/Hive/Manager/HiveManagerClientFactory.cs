/*
 * Creates hive manager clients and initializes each one before returning it. A client can be made
 * asynchronously for a chosen node, or synchronously for the node of the injected service context.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Brivimex.Service.Hive.Manager
{
    internal class HiveManagerClientFactory : IHiveManagerClientFactory, IFactory<IHiveManagerClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public HiveManagerClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IHiveManagerClient> Create(string node = null)
        {
            // GetService yields null when no logger is registered, and the client constructor
            // accepts that.
            var instance = new HiveManagerClient(_context, node, _serviceProvider.GetService<ILogger<HiveManagerClient>>());
            await instance.Initialize();
            return instance;
        }

        public IHiveManagerClient Create()
        {
            var instance = new HiveManagerClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<HiveManagerClient>>());
            // Blocks on Initialize so this parameterless overload can satisfy IFactory, which the
            // transient IHiveManagerClient registration calls.
            instance.Initialize().GetAwaiter().GetResult();
            return instance;
        }
    }
}
