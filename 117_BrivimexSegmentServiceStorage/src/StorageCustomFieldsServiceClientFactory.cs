/*
 * Creates storage custom-field service clients, pointed either at a caller-given node or at the
 * node in the shared service context, and initializes each one before returning it. Both paths
 * take their logger from the injected service provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageCustomFieldsServiceClientFactory : global::System.IFactory<IStorageCustomFieldsServiceClient>, Brivimex.Service.IEndpointFactory<IStorageCustomFieldsServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public StorageCustomFieldsServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IStorageCustomFieldsServiceClient> Create(string node, string name, string details)
        {
            // GetService returns null when no such logger is registered, and that null is passed
            // on to the client.
            var result = new StorageCustomFieldServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageCustomFieldServiceClient>>());
            await result.Initialize();
            return result;

        }

        public IStorageCustomFieldsServiceClient Create()
        {
            var result = new StorageCustomFieldServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageCustomFieldServiceClient>>());
            // Blocks until initialization finishes, because this overload returns the client
            // itself rather than a task.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
