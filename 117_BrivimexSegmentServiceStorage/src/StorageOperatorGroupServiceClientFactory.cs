/*
 * Builds and initializes operator group clients for dependency injection. One service context is
 * shared by every client it creates, and each client gets a logger resolved from the service
 * provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using System;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageOperatorGroupServiceClientFactory : IFactory<IStorageOperatorGroupServiceClient>, IEndpointFactory<IStorageOperatorGroupServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public StorageOperatorGroupServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        /// <summary>
        /// Node-targeted path: name and details are accepted but not used, and the client is
        /// returned only after Initialize has completed.
        /// </summary>
        public async Task<IStorageOperatorGroupServiceClient> Create(string? node, string? name, string? details)
        {
            // GetService yields null when no logger is registered, which the client constructor
            // accepts.
            var result = new StorageOperatorGroupServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageOperatorGroupServiceClient>>());
            await result.Initialize();
            return result;
        }

        /// <summary>
        /// Parameterless path: it targets the node in the context's own signature and waits
        /// synchronously for Initialize before returning.
        /// </summary>
        public IStorageOperatorGroupServiceClient Create()
        {
            var result = new StorageOperatorGroupServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageOperatorGroupServiceClient>>());
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
