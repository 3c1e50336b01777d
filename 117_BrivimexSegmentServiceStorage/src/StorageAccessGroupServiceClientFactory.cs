/*
 * Builds StorageAccessGroupServiceClient instances from a shared service context, resolves their
 * logger from the service provider, and calls Initialize before returning each client.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using System;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageAccessGroupServiceClientFactory : IFactory<IStorageAccessGroupServiceClient>, IEndpointFactory<IStorageAccessGroupServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public StorageAccessGroupServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        /// <summary>
        /// name and details are ignored; only node reaches the client.
        /// </summary>
        public async Task<IStorageAccessGroupServiceClient> Create(string node, string name, string details)
        {
            // GetService returns null when no logger is registered, which the constructor accepts.
            var result = new StorageAccessGroupServiceClient(_context, node, _serviceProvider.GetService<Microsoft.Extensions.Logging.ILogger<StorageAccessGroupServiceClient>>());

            await result.Initialize();

            return result;
        }

        public IStorageAccessGroupServiceClient Create()
        {
            // Uses the node from the context's own signature.
            var endpoint = new StorageAccessGroupServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<Microsoft.Extensions.Logging.ILogger<StorageAccessGroupServiceClient>>());
            // Blocks until Initialize finishes; GetResult rethrows the original exception, not an
            // AggregateException.
            endpoint.Initialize().GetAwaiter().GetResult();

            return endpoint;
        }
    }
}
