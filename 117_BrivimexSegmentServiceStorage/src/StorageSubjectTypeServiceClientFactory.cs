/*
 * Builds StorageSubjectTypeServiceClient instances bound to the injected service context, either
 * blocking with the context's own node or asynchronously with a given node. Both paths resolve the
 * client's logger from the service provider and run Initialize before handing the client out, so a
 * caller never receives a client that has not been initialized.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageSubjectTypeServiceClientFactory : global::System.IFactory<IStorageSubjectTypeServiceClient>,
        IEndpointFactory<IStorageSubjectTypeServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public StorageSubjectTypeServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IStorageSubjectTypeServiceClient> Create(string node, string name, string details)
        {
            // Same contract as the other factory: only node is used, and Initialize completes
            // before the client is returned.
            var result =
                new StorageSubjectTypeServiceClient(_context, node,
                    _serviceProvider.GetService<ILogger<StorageSubjectTypeServiceClient>>());
            // If Initialize throws, the exception surfaces from this awaited task and no client is
            // returned.
            await result.Initialize();
            return result;
        }

        /// <summary>
        /// Takes the node from the context's own service signature and blocks the calling thread
        /// until Initialize finishes; GetAwaiter().GetResult() rethrows an Initialize failure
        /// directly rather than wrapped in an AggregateException.
        /// </summary>
        public IStorageSubjectTypeServiceClient Create()
        {
            // GetService, unlike GetRequiredService, yields null instead of throwing when no
            // logger is registered, and that null is passed on to the client.
            var client = new StorageSubjectTypeServiceClient(_context, _context.ServiceSignature.Node,
                _serviceProvider.GetService<ILogger<StorageSubjectTypeServiceClient>>());
            client.Initialize().GetAwaiter().GetResult();
            return client;
        }
    }
}
