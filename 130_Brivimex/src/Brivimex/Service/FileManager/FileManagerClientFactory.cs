/*
 * Builds file-manager clients for dependency injection. One method is async and takes any node;
 * the other is synchronous and targets the context's own node. Both pass a logger from the
 * provider, if one is registered, and initialize the client before returning it.
 */
using Microsoft.Extensions.DependencyInjection;
using Brivimex.Service.FileManager.Commands;
using System;
using System.Threading.Tasks;

namespace Brivimex.Service.FileManager
{
    internal class FileManagerClientFactory : IEndpointFactory<IFileManagerClient>, IFactory<IFileManagerClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        public FileManagerClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        public async Task<IFileManagerClient> Create(string node, string name = null, string details = null)
        {
            // GetService returns null when no logger is registered, and the client constructor
            // accepts a null logger.
            var result = new FileManagerClient(_context, node, _serviceProvider.GetService<Microsoft.Extensions.Logging.ILogger<FileManagerClient>>());
            await result.Initialize();

            return result;
        }

        public IFileManagerClient Create()
        {
            // Using the context's own node means FileReceive's same-node check passes for clients
            // made here.
            var result = new FileManagerClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<Microsoft.Extensions.Logging.ILogger<FileManagerClient>>());
            // Blocks on Initialize because this interface method is synchronous; the transient
            // registration calls it.
            result.Initialize().GetAwaiter().GetResult();
            return result;
        }
    }
}
