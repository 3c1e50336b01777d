/*
 * Builds hive node clients for a caller-supplied name and optional node, awaiting Initialize
 * before returning each one.
 */
using System;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service.Hive.Node.States;
using Brivimex.Service;

namespace Brivimex.Service.Hive.Node
{
    /// <summary>
    /// Has no parameterless Create, since a node name is always required. For that reason it is not
    /// registered as an IFactory, and no IHiveNodeClient is added to the container.
    /// </summary>
    internal class HiveNodeClientFactory : IHiveNodeClientFactory
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public HiveNodeClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IHiveNodeClient> Create(string name, string node = null)
        {
            var instance = new HiveNodeClient(_context, name, node, _serviceProvider.GetService<ILogger<HiveNodeClient>>());
            await instance.Initialize();
            return instance;
        }
    }
}
