/*
 * Builds ReportsClient instances and initializes each one before handing it out. A client can be
 * built for a given node asynchronously, or for the service's own node by blocking on
 * initialization. The logger comes from the service provider and is null if none is registered.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service.Reports;

namespace Brivimex.Service.VisitorControl
{
    public class ReportsClientFactory : IEndpointFactory<IReportsClient>, IFactory<IReportsClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext  _context;

        public ReportsClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context         = context;
        }
        
        public async Task<IReportsClient> Create(string node, string name = null, string details = null)
        {
            var result = new ReportsClient(_context, node, _serviceProvider.GetService<ILogger<ReportsClient>>());

            await result.Initialize();

            return result;
        }

        public IReportsClient Create()
        {
            var result = new ReportsClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<ReportsClient>>());

            // Blocks the calling thread until Initialize completes, because this overload must
            // return synchronously.
            result.Initialize().GetAwaiter().GetResult();

            return result;
        }
    }
}
