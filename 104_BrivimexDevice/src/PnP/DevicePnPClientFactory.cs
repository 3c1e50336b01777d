/*
 * Builds a DevicePnPClient for an optional node, uses a logger from the service provider when one
 * is registered, and awaits Initialize before returning it. The dependency injection setup calls
 * this once to supply the singleton IDevicePnPClient.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using System;
using System.Threading.Tasks;

namespace Brivimex.Device.PnP
{
    internal class DevicePnPClientFactory : IDevicePnPClientFactory
    {
        #region Constructors

        public DevicePnPClientFactory(IServiceContext context)
        {
            _context = context;
        }

        #endregion

        #region Implementation of IDevicePnPClientFactory

        /// <inheritdoc />
        public async Task<IDevicePnPClient> Create(string node = null)
        {
            var logger = _context.ServiceProvider.GetService<ILogger<DevicePnPClient>>();
            var result = new DevicePnPClient(_context, node, logger);
            await result.Initialize();
            return result;
        }

        #endregion

        #region Data members

        private readonly IServiceContext _context;

        #endregion
    }
}
