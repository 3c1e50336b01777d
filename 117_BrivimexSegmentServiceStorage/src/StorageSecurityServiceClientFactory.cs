/*
 * Builds security service clients that share one service context. Each Create call constructs a
 * new client, awaits its Initialize, and only then returns it. The async Create takes an explicit
 * node. The parameterless Create uses the node from the context's own service signature and blocks
 * until initialization completes.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageSecurityServiceClientFactory : IFactory<IStorageSecurityServiceClient>, IEndpointFactory<IStorageSecurityServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public StorageSecurityServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IStorageSecurityServiceClient> Create(string node, string? name, string? details)
        {
            // GetService returns null when no matching logger is registered, which the client's
            // optional logger parameter accepts.
            var result = new StorageSecurityServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageSecurityServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageSecurityServiceClient Create()
        {
            StorageSecurityServiceClient result = new StorageSecurityServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageSecurityServiceClient>>());
            // GetAwaiter().GetResult() blocks the caller. If Initialize fails, it rethrows that
            // exception directly instead of wrapping it in an AggregateException.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
