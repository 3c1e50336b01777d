/*
 * Builds the per-root API objects for the Orion subsystems: access zones, shleifs, relays,
 * readers, partitions, partition groups, persons, timezones, access points, access levels and ACS
 * configuration. The primary constructor captures the logger, localizer, repository and options
 * into fields. Each getter logs at debug level, constructs a new API around the given OrionRoot
 * and returns it as an already completed ValueTask, so nothing is cached between calls. Most APIs
 * get the logger, repository and root. PersonApi also gets the localizer, AccessLevelApi also gets
 * the factory itself, and AcsConfigurationApi gets the factory and options in place of the
 * repository.
 */
using dralaria.driver.sdk_orion.module.api;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.sdk_orion_run;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using RunModule;

namespace dralaria.driver.sdk_orion.module.services;

internal class OrionApiFactory
#region CONSTRUCTOR

    (ILogger<OrionApiFactory>     logger,
     IStringLocalizer<OrionApiFactory> localizer,
     IOrionRepository                  repository,
     IOptions<OrionOptions>            options) : IOrionApiFactory
{
    /// <summary>
    /// The fields are initialised from the primary constructor parameters, which are grouped in the
    /// constructor region above.
    /// </summary>
    private ILogger<OrionApiFactory>           _logger     = logger;
    private IStringLocalizer<OrionApiFactory>  _localizer  = localizer;
    private IOrionRepository                   _repository = repository;
    private IOptions<OrionOptions>             _options    = options;

#endregion CONSTRUCTOR

    #region GETTERS

    /// <summary>
    /// Every call returns a new instance, so two calls with the same root give separate objects
    /// that share only the injected services.
    /// </summary>
    public ValueTask<AccessZoneApi> GetAccessZoneApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating access zone api", nameof(OrionApiFactory));
        // The APIs receive the factory's typed logger, so anything they log through it appears
        // under the factory's category.
        var api = new AccessZoneApi(_logger, _repository, root);

        // FromResult wraps the instance in a completed ValueTask, so awaiting the getter never
        // yields.
        return ValueTask.FromResult(api);
    }

    /// <inheritdoc />
    public ValueTask<ShleifApi> GetShleifApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating shleif api", nameof(OrionApiFactory));
        var api = new ShleifApi(_logger, _repository, root);

        return ValueTask.FromResult(api);
    }

    /// <inheritdoc />
    public ValueTask<RelayApi> GetRelayApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating relay api", nameof(OrionApiFactory));
        var api = new RelayApi(_logger, _repository, root);

        return ValueTask.FromResult(api);
    }

    /// <inheritdoc />
    public ValueTask<ReaderApi> GetReaderApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating reader api", nameof(OrionApiFactory));
        var api = new ReaderApi(_logger, _repository, root);

        return ValueTask.FromResult(api);
    }

    /// <inheritdoc />
    public ValueTask<PartitionApi> GetPartitionApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating partition api", nameof(OrionApiFactory));
        var api = new PartitionApi(_logger, _repository, root);

        return ValueTask.FromResult(api);
    }

    /// <inheritdoc />
    public ValueTask<PartitionGroupApi> GetPartitionGroupApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating partition group api", nameof(OrionApiFactory));
        var api = new PartitionGroupApi(_logger, _repository, root);

        return ValueTask.FromResult(api);
    }

    /// <inheritdoc />
    public ValueTask<PersonApi> GetPersonApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating person api", nameof(OrionApiFactory));
        // PersonApi is the only API given the localizer.
        var api = new PersonApi(_logger, _localizer, _repository, root);

        return ValueTask.FromResult(api);
    }

    /// <inheritdoc />
    public ValueTask<TimezoneApi> GetTimezoneApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating timezone api", nameof(OrionApiFactory));
        var api = new TimezoneApi(_logger, _repository, root);

        return ValueTask.FromResult(api);
    }

    /// <inheritdoc />
    public ValueTask<AccessPointApi> GetAccessPointApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating access point api", nameof(OrionApiFactory));
        var api = new AccessPointApi(_logger, _repository, root);

        return ValueTask.FromResult(api);
    }

    /// <inheritdoc />
    public ValueTask<AccessLevelApi> GetAccessLevelApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating access level api", nameof(OrionApiFactory));
        // The factory passes itself to AccessLevelApi as an extra constructor argument.
        var api = new AccessLevelApi(_logger, _repository, root, this);

        return ValueTask.FromResult(api);
    }

    /// <inheritdoc />
    public ValueTask<AcsConfigurationApi> GetAcsConfigurationApi(
        OrionRoot       root,
        CancellationToken token)
    {
        _logger.LogDebug(Notices.Driver.LogId, "[{0}] Creating acs configuration api", nameof(OrionApiFactory));
        // AcsConfigurationApi receives the factory and the options but no repository.
        var api = new AcsConfigurationApi(_logger, root, this, _options);

        return ValueTask.FromResult(api);
    }
    #endregion
}
