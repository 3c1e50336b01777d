/*
 * Builds ArchiveClient instances and initializes them for dependency injection. The async Create
 * targets a chosen node, while the parameterless Create uses the node from the service's own
 * signature and blocks until Initialize finishes. The logger comes from GetService, so without a
 * logger registration the client gets null.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Brivimex.Service.Archive
{
    internal class ArchiveClientFactory : IEndpointFactory<IArchiveClient>, IFactory<IArchiveClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public ArchiveClientFactory(
            IServiceProvider serviceProvider,
            IServiceContext context
        )
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }
        
        public async Task<IArchiveClient> Create(string node, string name = null, string details = null)
        {
            var result = new ArchiveClient(_context, node, _serviceProvider.GetService<ILogger<ArchiveClient>>());
            // Initialize completes before the client is returned, so callers never hold an
            // uninitialized client.
            await result.Initialize();
            return result;
        }

        public IArchiveClient Create()
        {
            var result = new ArchiveClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<ArchiveClient>>());
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
