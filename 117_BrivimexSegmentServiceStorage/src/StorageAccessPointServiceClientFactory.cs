/*
 * Creates access point service clients that are ready to use, each sharing the factory's service
 * context and given a logger resolved from the service provider, which is null when none is
 * registered. The Create overload with arguments targets the given node and awaits initialization,
 * while the parameterless Create targets the node of the context's own service signature.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageAccessPointServiceClientFactory : IFactory<IStorageAccessPointServiceClient>, IEndpointFactory<IStorageAccessPointServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;
        public StorageAccessPointServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IStorageAccessPointServiceClient> Create(string node, string name, string details)
        {
            var result = new StorageAccessPointServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageAccessPointServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageAccessPointServiceClient Create()
        {
            var result = new StorageAccessPointServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageAccessPointServiceClient>>());
            // Blocks the calling thread until initialization completes, so this overload never
            // hands back an uninitialized client.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
