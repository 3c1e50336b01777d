/*
 * Creates DataVaultClient endpoints and initializes them before handing them out, either
 * asynchronously for a given node or synchronously for the context's own node.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using System;
using System.Threading.Tasks;

namespace Brivimex.Service.DataVault.Client
{
    public class DataVaultClientFactory : IEndpointFactory<IDataVaultClient>, IFactory<IDataVaultClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public DataVaultClientFactory(
            IServiceProvider serviceProvider,
            IServiceContext context
        )
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IDataVaultClient> Create(string node, string name = null, string details = null)
        {
            // GetService returns null when no logger is registered, which matches the
            // constructor's own null default.
            var endpoint = new DataVaultClient(
                _context,
                node,
                _serviceProvider.GetService<ILogger<DataVaultClient>>()
            );

            // Awaited before returning, so callers only receive an endpoint whose Initialize has
            // completed.
            await endpoint.Initialize();

            return endpoint;
        }

        /// <summary>
        /// Uses the node from the context's own service signature and blocks the calling thread on
        /// Initialize because this Create is synchronous.
        /// </summary>
        public IDataVaultClient Create()
        {
            var endpoint = new DataVaultClient(
                _context,
                _context.ServiceSignature.Node,
                _serviceProvider.GetService<ILogger<DataVaultClient>>()
            );

            endpoint.Initialize().GetAwaiter().GetResult();

            return endpoint;
        }
    }
}
