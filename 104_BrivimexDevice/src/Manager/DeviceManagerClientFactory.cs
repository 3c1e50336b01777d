/*
 * Creates DeviceManagerClient instances bound to the injected service context. Each call builds a
 * new client, attaches a logger if one is registered, and awaits Initialize before returning.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Brivimex.Device.Manager
{
    internal class DeviceManagerClientFactory : IDeviceManagerClientFactory
    {
        #region Constructors

        public DeviceManagerClientFactory(IServiceContext context)
        {
            _context = context;
        }

        #endregion

        #region Implementation of IDeviceManagerClientFactory

        /// <inheritdoc />
        public async Task<IDeviceManagerClient> Create(EndpointSignature signature)
        {
            // This is null when no logger is registered, and the client then runs without one.
            var logger = _context.ServiceProvider.GetService<ILogger<DeviceManagerClient>>();
            var result = new DeviceManagerClient(_context, signature, logger: logger);
            await result.Initialize();
            return result;
        }

        #endregion

        #region Data members

        private readonly IServiceContext _context;

        #endregion
    }
}
