/*
 * Produces a new API instance on each call, handing it the shared client factory and this
 * factory's logger, so its log entries carry this factory's category.
 */
using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_strazh_driver.module.api.factory;

public class RubezhStrazhApiFactory : IRubezhStrazhApiFactory
{
    private readonly IRubezhStrazhClientFactory _clientFactory;
    private readonly ILogger _logger;

    public RubezhStrazhApiFactory(
        IRubezhStrazhClientFactory clientFactory,
        ILogger<RubezhStrazhApiFactory> logger)
    {
        _clientFactory = clientFactory;
        _logger = logger;
    }

    public IRubezhStrazhApi CreateApi() => new RubezhStrazhApi(_clientFactory, _logger);
}
