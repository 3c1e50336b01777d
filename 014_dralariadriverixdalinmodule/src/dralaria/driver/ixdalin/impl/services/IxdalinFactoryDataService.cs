/*
 * Builds data consumers for Ixdalin devices. A uid is resolved to a device controller through the
 * driver context, and only an IxdalinDriver is accepted. The consumer then receives the
 * constructor-injected logger, person and level providers, repository and localizer, together with
 * the driver's root for that same uid.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.ixdalin.module.consts;
using dralaria.driver.ixdalin.module.interfaces;
using dralaria.driver.ixdalin.module.services;
using dralaria.lib.driver;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.ixdalin.impl.services;

internal class IxdalinFactoryDataService : IFactoryDataProcessor
{
    private readonly IStringLocalizer _localizer;
    private readonly IDriverContext _driverContext;
    private readonly ILogger _logger;
    /// <summary>
    /// These providers and the repository are not used here; they are handed on to every consumer
    /// this service creates.
    /// </summary>
    private readonly IDataProvider<Person> _personProvider;
    private readonly IDataProvider<Level> _levelsProvider;
    private readonly IIxdalinRepository _dbRepository;
    private readonly IxdalinDriver _driver;

    /// <inheritdoc />
    public IxdalinFactoryDataService(IDriverContext driverContext, ILogger<IxdalinFactoryDataService> logger,
        IDataProvider<Person> personProvider, IDataProvider<Level> levelsProvider,
        IIxdalinRepository dbRepository, IStringLocalizer<IxdalinFactoryDataService> localizer)
    {
        _driverContext = driverContext;
        _logger = logger;
        _personProvider = personProvider;
        _levelsProvider = levelsProvider;
        _dbRepository = dbRepository;
        _localizer = localizer;
    }

    /// <summary>
    /// Same string as the configuration section whose presence decides whether the module registers
    /// its services.
    /// </summary>
    public string AsmName => "dralaria.driver.ixdalin";

    /// <summary>
    /// Returns null when the uid does not resolve to a IxdalinDriver; callers must check the result
    /// before use.
    /// </summary>
    public IDataConsumer CreateConsumer(string uid)
    {
        var dev = _driverContext.GetDeviceController(uid);
        // The type pattern also fails when no controller is found, so a missing uid and a
        // different driver type both log and return null.
        if (dev is not IxdalinDriver drv)
        {
            _logger.LogError(PARAMS.LoggerID, "[{service}] Failed to get device. Uid: {uid}",
                "IxdalinFactoryDataService", uid);
            return null;
        }

        // Each call creates a new consumer, while the injected dependencies are shared between all
        // consumers from this service instance.
        return new IxdalinDataConsumer(_logger, _personProvider, _levelsProvider, _dbRepository, _localizer,
            drv.GetRoot(uid));
    }

    public IControlReader CreateControlReader(string unitUid)
    {
        return null;
    }

    public IDataProvider<TData> CreateDataProvider<TData>(string uid)
    {
        return null;
    }
}
