/*
 * Builds a HeartApi on each call. The logger, client factory and repository injected here are
 * shared by every API it creates, while the connection settings and options come with each call.
 */
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.models;
using dralaria.driver.heart.module.services.repository.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.heart.module.api;


internal class HeartApiFactory : IHeartApiFactory
{
    /// <summary>
    /// Typed for IHeartApiFactory but handed to each HeartApi, so their log entries carry this
    /// factory's category.
    /// </summary>
    private readonly ILogger _logger;
    private readonly IHeartRepository _repository;
    private readonly IHeartClientFactory _clientFactory;

    public HeartApiFactory(
        ILogger<IHeartApiFactory> logger,        
        IHeartClientFactory clientFactory,
        IHeartRepository repository)
    {
        _logger = logger;
        _repository = repository;
        _clientFactory = clientFactory;
    }

    public IHeartApi CreateApi(ConnectionSettings connectionSettings, HeartOptions options)
    {
        return new HeartApi(_logger, _clientFactory, _repository, connectionSettings, options);
    }

}
