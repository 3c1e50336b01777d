/*
 * Creates one IHeartApi from a pair of connection settings and options.
 */
using dralaria.driver.heart.module.models;

namespace dralaria.driver.heart.module.api.interfaces;

public interface IHeartApiFactory
{
    IHeartApi CreateApi(ConnectionSettings connectionSettings, HeartOptions options);
}
