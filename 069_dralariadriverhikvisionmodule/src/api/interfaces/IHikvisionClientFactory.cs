/*
 * Contract for making a HikvisionClient from connection settings.
 */
using dralaria.driver.hikvision.module.models;

namespace dralaria.driver.hikvision.module.api.interfaces;

public interface IHikvisionClientFactory
{
    HikvisionClient CreateClient(ConnectionSettings connectionSettings);
}
