/*
 * Creates a server API from the given server settings and unit.
 */
using dralaria.driver.bacnet_server.module.models;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bacnet_server.module.api.interfaces
{
    public interface IBacnetServerApiFactory
    {
        IBacnetServerApi CreateApi(ServerSettings settings, IUnit unit);
    }
}
