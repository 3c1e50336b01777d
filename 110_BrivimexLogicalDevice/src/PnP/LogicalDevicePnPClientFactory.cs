/*
 * Creates plug-and-play clients and initializes them. It reuses the service context it was given
 * and resolves an optional logger from that context's service provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using System.Threading.Tasks;

namespace Brivimex.LogicalDevice.PnP
{
    internal class LogicalDevicePnPClientFactory: ILogicalDevicePnPClientFactory
    {
        private readonly IServiceContext _context;

        public LogicalDevicePnPClientFactory(IServiceContext context)
        {
            _context = context;
        }

        public async Task<ILogicalDevicePnPClient> Create(string? node = null)
        {
            // GetService returns null when no logger is registered, which the client's nullable
            // logger parameter accepts.
            var client = new LogicalDevicePnPClient(_context, node, _context.ServiceProvider.GetService<ILogger<LogicalDevicePnPClient>>());
            // The client is returned only after Initialize has completed.
            await client.Initialize();

            return client;
        }
    }
}
