/*
 * Builds ACL provider service clients and initializes them before returning them. Every client
 * shares the factory's service context and gets a logger from the service provider, or null when
 * none is registered. The overload with arguments awaits initialization for a caller-chosen node,
 * and the parameterless overload uses the node of the context's own service signature.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageAclProviderServiceClientFactory : IFactory<IStorageAclProviderServiceClient>, IEndpointFactory<IStorageAclProviderServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;
        public StorageAclProviderServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IStorageAclProviderServiceClient> Create(string node, string name, string details)
        {
            var result = new StorageAclProviderServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageAclProviderServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageAclProviderServiceClient Create()
        {
            var result = new StorageAclProviderServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageAclProviderServiceClient>>());
            // The synchronous wait means the caller's thread is held until the client has finished
            // initializing.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
