using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service.SSDP.Client;
using System;
using System.Threading.Tasks;

namespace Brivimex.Service.SSDP.Client
{
    internal class SSDPClientFactory : IEndpointFactory<ISSDPClient>, IFactory<ISSDPClient>
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IServiceContext _context;

        /// <summary>
        /// The context supplies the default node used by the parameterless Create.
        /// </summary>
        public SSDPClientFactory(IServiceProvider serviceProvider, IServiceContext context)
        {
            _serviceProvider = serviceProvider;
            _context = context;
        }

        /// <summary>
        /// Create an <see cref="ISSDPClient"/>
        /// </summary>
        /// <param name="name">Optional name for service. Not used.</param>
        /// <param name="details">Optional details for endpoint. Not used.</param>
        /// <param name="node">Optional node for endpoint. This will overwrite service default</param>
        /// <returns>New <see cref="ISSDPClient"/></returns>
        public async Task<ISSDPClient> Create(string node, string name = null, string details = null)
        {
            // Here the logger is required, so resolution fails if no ILogger<SSDPClient> is
            // registered.
            var client = new SSDPClient(_context, node, _serviceProvider.GetRequiredService<ILogger<SSDPClient>>());
            await client.Initialize();
            return client;
        }

        /// <summary>
        /// Blocks on Initialize so it can serve the synchronous DI factory delegate. The logger is
        /// optional here, unlike the async overload.
        /// </summary>
        public ISSDPClient Create()
        {
            var client = new SSDPClient(_context, _context.ServiceSignature.Node, _serviceProvider.GetService<ILogger<SSDPClient>>());
            client.Initialize().GetAwaiter().GetResult();
            return client;
        }
    }
}
