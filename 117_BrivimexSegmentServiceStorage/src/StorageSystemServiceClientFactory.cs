/*
 * Creates storage system clients and initializes each one before returning it. Both overloads
 * share the stored context and resolve the logger from the service provider, which yields null
 * when no logger is registered.
 */
using System;
using Brivimex.Service;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageSystemServiceClientFactory : IFactory<IStorageSystemServiceClient>, IEndpointFactory<IStorageSystemServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;        

        public StorageSystemServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        /// <summary>
        /// The client is bound to the given node, and Initialize is awaited before the client is
        /// returned.
        /// </summary>
        public async Task<IStorageSystemServiceClient> Create(string node, string name, string details)
        {
            var result = new StorageSystemServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageSystemServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageSystemServiceClient Create()
        {
            var result = new StorageSystemServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageSystemServiceClient>>());
            // Blocks the calling thread until Initialize finishes, because this overload returns
            // synchronously. The client is bound to the context's own node.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
