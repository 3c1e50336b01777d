/*
 * Creates logical device service clients and initializes them before returning them. The async
 * Create targets the node the caller passes, and the parameterless Create targets the node in the
 * context's service signature. Both reuse the injected context and a logger from the service
 * provider, which may be null when none is registered.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageLogicalDeviceServiceClientFactory : IFactory<IStorageLogicalDeviceServiceClient>, IEndpointFactory<IStorageLogicalDeviceServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;
        public StorageLogicalDeviceServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }
        public async Task<IStorageLogicalDeviceServiceClient> Create(string? node, string? name, string? details)
        {
            // A logger typed on the concrete client fits the constructor's interface-typed logger
            // parameter because ILogger<T> is covariant.
            var result = new StorageLogicalDeviceServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageLogicalDeviceServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageLogicalDeviceServiceClient Create()
        {
            var result = new StorageLogicalDeviceServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageLogicalDeviceServiceClient>>());
            // Waits synchronously on Initialize so the returned client is ready; any exception
            // from Initialize is rethrown directly to the caller.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
