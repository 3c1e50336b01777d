/*
 * Builds storage subject service clients, each bound to the shared service context and given a
 * logger resolved from the service provider. Both creation paths construct the client and run its
 * Initialize before handing it out, so callers never receive an uninitialized client.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageSubjectServiceClientFactory : global::System.IFactory<IStorageSubjectServiceClient>,
        IEndpointFactory
        <IStorageSubjectServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public StorageSubjectServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        /// <summary>
        /// Targets the node the caller names rather than the context's own node.
        /// </summary>
        public async Task<IStorageSubjectServiceClient> Create(string node, string name, string details)
        {
            var result =
                new StorageSubjectServiceClient(_context, node,
                    _serviceProvider.GetService<ILogger<StorageSubjectServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageSubjectServiceClient Create()
        {
            var client = new StorageSubjectServiceClient(_context, _context.ServiceSignature.Node,
                _serviceProvider.GetService<ILogger<StorageSubjectServiceClient>>());
            // Blocks until initialization finishes because this overload returns synchronously.
            client.Initialize().GetAwaiter().GetResult();
            return client;
        }
    }
}
