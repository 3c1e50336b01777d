/*
 * Builds department service clients in two ways: an async Create that targets a node chosen by the
 * caller, and a synchronous Create that uses the node from the service context's own signature.
 * Both build the client with the shared context and a logger resolved from the provider. Both then
 * run Initialize before returning the client.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Segment.Service.Storage;
using Brivimex.Service;
using System;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageDepartmentServiceClientFactory : IEndpointFactory<IStorageDepartmentServiceClient>, IFactory<IStorageDepartmentServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public StorageDepartmentServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<Segment.Service.Storage.IStorageDepartmentServiceClient> Create(string node, string name, string details)
        {
            // GetService returns null when no logger of this type is registered, so the client may
            // be built without a logger.
            var result = new StorageDepartmentServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageDepartmentServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageDepartmentServiceClient Create()
        {
#pragma warning disable VSTHRD002 // Avoid problematic synchronous waits
            var result = new StorageDepartmentServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageDepartmentServiceClient>>());
            result.Initialize().GetAwaiter().GetResult();
            return result;
#pragma warning restore VSTHRD002 // Avoid problematic synchronous waits
        }
    }
}
