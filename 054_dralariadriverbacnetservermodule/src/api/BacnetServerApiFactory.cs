/*
 * Builds BacnetServerApi instances. Each instance gets its own settings and unit, and they all
 * share the same logger, device manager and read-property handler given to the factory.
 */
using dralaria.driver.bacnet_server.module.api.interfaces;
using dralaria.driver.bacnet_server.module.handlers;
using dralaria.driver.bacnet_server.module.models;
using dralaria.driver.bacnet_server.module.services;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bacnet_server.module.api
{
    internal class BacnetServerApiFactory : IBacnetServerApiFactory
    {
        private readonly ILogger _logger;
        private readonly DeviceManager _deviceManager;
        private readonly ReadPropertyHandler _readPropertyHandler;
        /// <summary>
        /// The logger is injected with the BacnetServerApi category, so messages are logged under
        /// the server's category, not the factory's.
        /// </summary>
        public BacnetServerApiFactory(ILogger<BacnetServerApi> logger, DeviceManager deviceManager, ReadPropertyHandler readPropertyHandler)
        {
            _logger = logger;
            _deviceManager = deviceManager;
            _readPropertyHandler = readPropertyHandler;
        }

        /// <summary>
        /// Each call returns a new server object, but every object created shares the one device
        /// manager and handler.
        /// </summary>
        public IBacnetServerApi CreateApi(ServerSettings settings, IUnit unit)
        {
            return new BacnetServerApi(_logger, settings, unit, _deviceManager, _readPropertyHandler);
        }
    }
}
