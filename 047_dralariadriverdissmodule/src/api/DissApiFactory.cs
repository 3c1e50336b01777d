/*
 * Builds IDissApi objects on demand; every DissApi it creates shares the logger and repository
 * injected here, and only the connection settings differ.
 */
using dralaria.driver.diss.module.api.interfaces;
using dralaria.driver.diss.module.models;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.diss.module.api;

internal class DissApiFactory : IDissApiFactory
{
    private readonly ILogger _logger;
    private readonly IDissRepository _repository;

    public DissApiFactory(ILogger<DissApiFactory> logger, IDissRepository repository)
    {
        _logger = logger;
        _repository = repository;
    }

    /// <summary>
    /// Nothing is cached, so each call returns a new IDisposable object.
    /// </summary>
    public IDissApi CreateApi(ConnectionSettings connectionSettings)
    {
        return new DissApi(_logger, connectionSettings, _repository);
    }
}
