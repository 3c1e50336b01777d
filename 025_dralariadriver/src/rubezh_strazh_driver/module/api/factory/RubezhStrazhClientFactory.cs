/*
 * Builds one transport client per call. Each client gets a fresh HttpClient from
 * IHttpClientFactory's default configuration, the target host string and this factory's logger.
 */
using dralaria.driver.rubezh_strazh_driver.module.api.interfaces;
using dralaria.driver.rubezh_strazh_driver.module.api.transport;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_strazh_driver.module.api.factory;

public class RubezhStrazhClientFactory : IRubezhStrazhClientFactory
{
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly ILogger<RubezhStrazhClientFactory> _logger;

    public RubezhStrazhClientFactory(
        IHttpClientFactory httpClientFactory,
        ILogger<RubezhStrazhClientFactory> logger)
    {
        _httpClientFactory = httpClientFactory;
        _logger = logger;
    }

    public IRubezhStrazhClient CreateClient(string host)
        => new RubezhStrazhClient(_httpClientFactory.CreateClient(), host, _logger);
}
