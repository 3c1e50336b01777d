/*
 * Produces initialized access schedule service clients that share the factory's service context,
 * each with a logger looked up in the service provider, which is null if none is registered. The
 * async Create binds the client to the node it is given, and the parameterless Create uses the
 * node from the context's own service signature.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageAccessScheduleServiceClientFactory : IFactory<IStorageAccessScheduleServiceClient>, IEndpointFactory<IStorageAccessScheduleServiceClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;
        public StorageAccessScheduleServiceClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IStorageAccessScheduleServiceClient> Create(string node, string name, string details)
        {
            var result = new StorageAccessScheduleServiceClient(_context, node, _serviceProvider.GetService<ILogger<StorageAccessScheduleServiceClient>>());
            await result.Initialize();
            return result;
        }

        public IStorageAccessScheduleServiceClient Create()
        {
            var result = new StorageAccessScheduleServiceClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<StorageAccessScheduleServiceClient>>());
            // Waits synchronously for initialization, so the parameterless Create also returns
            // only initialized clients.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
