/*
 * Builds a new general API or command API for given connection settings, handing each the same
 * client factory and logger. Nothing is cached, so every call gives a fresh instance.
 */
using dralaria.driver.hikvision.module.api.interfaces;
using dralaria.driver.hikvision.module.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.hikvision.module.api;

public class HikvisionApiFactory(IHikvisionClientFactory clientFactory, ILogger<HikvisionApiFactory> logger) : IHikvisionApiFactory
{
    public IHikvisionApi CreateApi(ConnectionSettings connectionSettings) => new HikvisionApi(clientFactory, logger, connectionSettings);

    public ICommandApi CreateCommandApi(ConnectionSettings connectionSettings) => new CommandApi(clientFactory, logger, connectionSettings);
}
