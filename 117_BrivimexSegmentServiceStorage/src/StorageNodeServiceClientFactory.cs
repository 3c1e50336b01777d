/*
 * Builds node-manager clients with a logger taken from the service provider and waits for each to
 * initialize before handing it out, either asynchronously for a given node or synchronously for
 * the context's own node.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage 
{
    class StorageNodeServiceClientFactory : IEndpointFactory<IStorageNodeServiceClient>, IFactory<IStorageNodeServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public StorageNodeServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IStorageNodeServiceClient> Create(string node, string name, string details)
        {
            // GetService returns null when no logger is registered, which the client constructor
            // accepts.
            var result = new StorageNodeServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageNodeServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageNodeServiceClient Create()
        {
            var result = new StorageNodeServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageNodeServiceClient>>());
            // Blocks until Initialize finishes; GetAwaiter().GetResult() rethrows the original
            // exception rather than an AggregateException.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
