/*
 * Builds controller clients from the shared service context. It resolves an optional logger and
 * awaits the client's initialization before returning it.
 */
using System;
using System.Threading.Tasks;

using Brivimex.Device;
using Brivimex.Service;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Brivimex.NC
{
    internal class NCControllerClientFactory : INCControllerClientFactory
    {
        public NCControllerClientFactory(IServiceContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Starts from DeviceBaseAPI.Signature, applies the node first and then the name, and
        /// delegates to the signature overload.
        /// </summary>
        public Task<INCControllerClient> Create(string name, string? node = null)
        {
            return Create(DeviceBaseAPI.Signature.WithNode(node).WithName(name));
        }

        public async Task<INCControllerClient> Create(EndpointSignature signature)
        {
            // GetService returns null when no logger is registered, and the client accepts a null
            // logger.
            var client = new NCControllerClient(_context, signature, _context.ServiceProvider.GetService<ILogger<NCControllerClient>>());
            // Any exception from Initialize propagates through the returned task, and the client
            // is then not returned.
            await client.Initialize();

            return client;
        }

        private readonly IServiceContext _context;
    }
}
