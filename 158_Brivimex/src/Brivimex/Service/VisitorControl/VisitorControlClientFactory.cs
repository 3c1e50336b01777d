/*
 * Builds VisitorControlClient instances and initializes them before handing them out, taking the
 * logger from the service provider. One Create targets a given node and awaits initialization. The
 * other uses the node from the service context's own signature and blocks until initialization
 * finishes.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using Brivimex.Service.VisitorControl;
using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Service.VisitorControl
{
    public class VisitorControlClientFactory : IEndpointFactory<IVisitorControlClient>, IFactory<IVisitorControlClient>
    {                        
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public VisitorControlClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        /// <summary>
        /// The name and details parameters are accepted but not used in building the client.
        /// </summary>
        public async Task<IVisitorControlClient> Create(string node, string name = null, string details = null)
        {            
            var result = new VisitorControlClient(_context, node, _serviceProvider.GetService<ILogger<VisitorControlClient>>());
            await result.Initialize();
            return result;
        }

        public IVisitorControlClient Create()
        {
            var result = new VisitorControlClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<VisitorControlClient>>());
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
