/*
 * Builds DeviceClient instances from the shared service context, takes a logger from its service
 * provider when one is registered, and awaits the client's Initialize before returning it. The
 * device-signature overload casts the device signature to a name, adds the optional node and
 * delegates to the endpoint-signature overload.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Brivimex.Device
{
    internal class DeviceClientFactory : IDeviceClientFactory
    {
        #region Constructors

        public DeviceClientFactory(IServiceContext context)
        {
            _context = context;
        }

        #endregion

        #region Implementation of IDeviceClientFactory

        /// <inheritdoc />
        public Task<IDeviceClient> Create(DeviceSignature signature, string node = default) => Create(DeviceBaseAPI.Signature.WithNode(node).WithName((string)signature));

        /// <inheritdoc />
        public async Task<IDeviceClient> Create(EndpointSignature signature)
        {
            // GetService returns null when no logger is registered, and the client is then built
            // without one.
            var logger = _context.ServiceProvider.GetService<ILogger<DeviceClient>>();
            var result = new DeviceClient(_context, signature, logger: logger);
            await result.Initialize();
            return result;
        }

        #endregion

        #region Data members

        protected readonly IServiceContext _context;

        #endregion
    }
}
