/*
 * Builds device service clients in two ways: an async Create aimed at a node chosen by the caller,
 * and a synchronous Create aimed at the node in the service context's signature. Each builds the
 * client with the shared context and a logger from the provider, then awaits or blocks on
 * Initialize before returning it.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Segment.Service.Storage;
using Brivimex.Service;
using System;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageDeviceServiceClientFactory : IEndpointFactory<IStorageDeviceServiceClient>, IFactory<IStorageDeviceServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public StorageDeviceServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<Segment.Service.Storage.IStorageDeviceServiceClient> Create(string node, string name, string details)
        {
            // The logger comes from GetService and is null when none is registered for this type.
            var result = new StorageDeviceServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageDeviceServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageDeviceServiceClient Create()
        {
#pragma warning disable VSTHRD002 // Avoid problematic synchronous waits
            var result = new StorageDeviceServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageDeviceServiceClient>>());
            // GetAwaiter().GetResult() blocks until initialization completes and rethrows its
            // exception directly, not wrapped in an AggregateException.
            result.Initialize().GetAwaiter().GetResult();
            return result;
#pragma warning restore VSTHRD002 // Avoid problematic synchronous waits
        }
    }
}
