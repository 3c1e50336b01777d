/*
 * Returns a new HeartClient on every call with no caching, so each caller owns its client and is
 * responsible for disposing it.
 */
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.models;

namespace dralaria.driver.heart.module.api;

internal class HeartClientFactory : IHeartClientFactory
{
    public IHeartClient CreateClient(ConnectionSettings connectionSettings, HeartOptions options)
    {
        return new HeartClient(connectionSettings, options);
    }
}
