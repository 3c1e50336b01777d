/*
 * Contract for building the general API and the command API from connection settings.
 */
using dralaria.driver.hikvision.module.models;

namespace dralaria.driver.hikvision.module.api.interfaces;

public interface IHikvisionApiFactory
{
    IHikvisionApi CreateApi(ConnectionSettings connectionSettings);

    ICommandApi CreateCommandApi(ConnectionSettings connectionSettings);
}
