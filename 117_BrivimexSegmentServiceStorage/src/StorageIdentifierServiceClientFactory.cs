/*
 * Creates identifier service clients and initializes them before handing them out. The async
 * Create targets the node the caller passes, and the parameterless Create targets the node in the
 * context's service signature. Both share the injected context and pass a logger from the service
 * provider, which is null when none is registered and is accepted by the client.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageIdentifierServiceClientFactory : IFactory<IStorageIdentifierServiceClient>, IEndpointFactory<IStorageIdentifierServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;
        public StorageIdentifierServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }
        public async Task<IStorageIdentifierServiceClient> Create(string? node, string? name, string? details)
        {
            var result = new StorageIdentifierServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageIdentifierServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageIdentifierServiceClient Create()
        {
            var result = new StorageIdentifierServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageIdentifierServiceClient>>());
            // Blocks until Initialize finishes so synchronous callers get a ready client;
            // GetAwaiter().GetResult() rethrows Initialize's own exception rather than an
            // AggregateException.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
