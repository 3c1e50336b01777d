/*
 * Produces a fresh IHeartClient from connection settings and options.
 */
using dralaria.driver.heart.module.models;

namespace dralaria.driver.heart.module.api.interfaces;

public interface IHeartClientFactory
{
    IHeartClient CreateClient(ConnectionSettings connectionSettings, HeartOptions options);
}
