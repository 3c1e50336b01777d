/*
 * Builds data consumers for one unit by asking the driver context for the unit's device
 * controller, checking that it is an SdkModule whose root for that uid is an OrionRoot, and
 * passing that root with the injected repository, person, level and timezone providers and API
 * factory into a new SdkOrionDataConsumer. It never builds data providers or control readers;
 * those methods return null for any input.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.sdk_orion.module.interfaces;
using dralaria.driver.sdk_orion.sdk_orion_run;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using RunModule;

namespace dralaria.driver.sdk_orion.module.services;

/// <summary>
/// The driver class which is dynamically loaded by CFA's python-based web API.
/// </summary>
internal class SdkOrionDPFactory : IFactoryDataProcessor
{
    /// <inheritdoc />
    public string AsmName { get; } = "dralaria.driver.sdk_orion";

    /// <summary>
    /// Apart from the logger, these dependencies are only passed on, unchanged, to each consumer
    /// this factory creates.
    /// </summary>
    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private readonly IOrionRepository _repository;
    private readonly IDataProvider<Person> _innerPersonProvider;
    private readonly IDataProvider<Level> _innerLevelProvider;
    private readonly IDataProvider<Timezone> _innerTimezoneProvider;
    private readonly IOrionApiFactory _apiFactory;
    private readonly IDriverContext _driverContext;

    public SdkOrionDPFactory(
        ILogger<SdkOrionDPFactory> logger,
        IStringLocalizer<SdkOrionDPFactory> localizer,
        IOrionRepository repository,
        IDataProvider<Person> innerPersonProvider,
        IDataProvider<Level> innerLevelProvider,
        IDataProvider<Timezone> innerTimezoneProvider,
        IOrionApiFactory apiFactory,
        IDriverContext driverContext)
    {
        _logger = logger;
        _localizer = localizer;
        _repository = repository;
        _innerPersonProvider = innerPersonProvider;
        _innerLevelProvider = innerLevelProvider;
        _innerTimezoneProvider = innerTimezoneProvider;
        _apiFactory = apiFactory;
        _driverContext = driverContext;
    }
    
    /// <inheritdoc />
    public IDataConsumer? CreateConsumer(string uid)
    {
        // The same uid is used twice: first to find the controller, then to ask that module for
        // its root.
        var deviceController = _driverContext.GetDeviceController(uid);
        
        if (deviceController is not SdkModule module)
        {
            // Failure returns null rather than throwing, so callers must treat null as no consumer
            // for this uid.
            _logger.LogError(
                Notices.Driver.LogId,
                "[{service}] Failed to get device controller", nameof(SdkOrionDPFactory));
            return null;
        }

        // A root of any other type, or a null root, falls through to the error below.
        if (module.GetRoot(uid) is OrionRoot root)
        {
            return new SdkOrionDataConsumer(_logger, _localizer, _repository, _innerPersonProvider, _innerLevelProvider,
                _innerTimezoneProvider, _apiFactory, root);
        }

        _logger.LogError(
            Notices.Driver.LogId,
            "[{service}] Failed to get root", nameof(SdkOrionDPFactory));
        return null;
    }

    /// <inheritdoc />
    public IDataProvider<TData>? CreateDataProvider<TData>(string uid)
    {
        // Returns null for every TData and uid.
        return null;
    }

    /// <inheritdoc />
    public IControlReader? CreateControlReader(string unitUid)
    {
        return null;
    }
}
