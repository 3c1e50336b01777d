/*
 * Makes a new HikvisionClient from the given connection settings on every call, sharing nothing
 * between calls.
 */
using dralaria.driver.hikvision.module.api.interfaces;
using dralaria.driver.hikvision.module.models;

namespace dralaria.driver.hikvision.module.api;

public class HikvisionClientFactory : IHikvisionClientFactory
{
    public HikvisionClient CreateClient(ConnectionSettings connectionSettings) => new(connectionSettings);
}
