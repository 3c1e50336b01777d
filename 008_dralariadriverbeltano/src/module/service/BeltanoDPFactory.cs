/*
 * Builds per-device data consumers and typed data providers for the driver. Each creation call
 * looks up the controller for a uid in the driver context, and if it is not a BeltanoDriver it
 * logs and returns null. Otherwise it takes that driver's root node for the uid. The consumer
 * receives the root together with the providers injected into this factory, while
 * CreateDataProvider picks a provider by the requested data type and builds it over the root's
 * DeviceLogic. No control reader is ever produced.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.beltano.module.api;
using dralaria.driver.beltano.module.consts;
using dralaria.driver.beltano.module.service.providers;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.service;

internal class BeltanoDPFactory : IFactoryDataProcessor
{
    private readonly IDriverContext _driverContext;

    private readonly ILogger<BeltanoDPFactory> _logger;

    private readonly IDataProvider<Person> _personProvider;

    private readonly IDataProvider<Level> _levelProvider;

    private readonly IDataProvider<Timezone> _timezoneProvider;

    private readonly IStringLocalizer<BeltanoDPFactory> _localizer;

    public string AsmName => "dralaria.driver.beltano";

    public BeltanoDPFactory(IDriverContext driverContext, ILogger<BeltanoDPFactory> logger, IDataProvider<Person> personProvider, IDataProvider<Level> levelProvider, IDataProvider<Timezone> timezoneProvider, IStringLocalizer<BeltanoDPFactory> localizer)
    {
        _driverContext = driverContext;
        _logger = logger;
        _personProvider = personProvider;
        _levelProvider = levelProvider;
        _timezoneProvider = timezoneProvider;
        _localizer = localizer;
    }

    public IDataConsumer? CreateConsumer(string uid)
    {
        // A missing controller and a controller of another driver type both fail this type
        // pattern, so both are logged and give null.
        if (!(_driverContext.GetDeviceController(uid) is BeltanoDriver rusgaurdDriver))
        {
            _logger.LogWarning(BeltanoConsts.LogId, "(BeltanoDPFactory). Failed to get device. Uid = " + uid);
            return null;
        }
        // The person, timezone and level providers passed here are the injected ones, not the
        // root-bound providers that CreateDataProvider builds.
        return new BeltanoDataConsumer(rusgaurdDriver.GetRoot(uid), _logger, _personProvider, _timezoneProvider, _levelProvider);
    }

    public IControlReader? CreateControlReader(string uid)
    {
        // Returns null for every uid.
        return null;
    }

    public IDataProvider<TData>? CreateDataProvider<TData>(string uid)
    {
        if (!(_driverContext.GetDeviceController(uid) is BeltanoDriver rusgaurdDriver))
        {
            _logger.LogError(BeltanoConsts.LogId, "[{service}] Failed to get device. Uid: {uid}", "rusgaurdDriver", uid);
            return null;
        }
        Type typeFromHandle = typeof(TData);
        RootNode<IBeltanoApi> root = rusgaurdDriver.GetRoot(uid);
        // Person, Level and Timezone each map to their own provider, and any other TData gives
        // null; the cast through object lets a concrete provider be returned as the generic type.
        // For example, with TData as Level, the Person test fails, the Level test matches, and
        // createLevelProvider runs.
        IDataProvider<TData> dataProvider = ((typeFromHandle == typeof(Person)) ? ((IDataProvider<TData>)(object)createPersonProvider(root)) : ((!(typeFromHandle == typeof(Level))) ? ((!(typeFromHandle == typeof(Timezone))) ? null : ((IDataProvider<TData>)(object)createTimezoneProvider(root))) : ((IDataProvider<TData>)(object)createLevelProvider(root))));
        // The warning covers only an unsupported data type; a missing device has already returned
        // above.
        if (dataProvider == null)
        {
            _logger.LogWarning(BeltanoConsts.LogId, "Data provider from controller is not found");
        }
        return dataProvider;
    }

    private IDataProvider<Level> createLevelProvider(RootNode<IBeltanoApi> root)
    {
        // A root with no DeviceLogic throws CoreException rather than returning null, so the
        // exception passes through CreateDataProvider to its caller; the other two builders behave
        // the same way.
        return new BeltanoLevelProvider(root.DeviceLogic ?? throw new CoreException("Services aren't initialized"), _logger);
    }

    private IDataProvider<Person> createPersonProvider(RootNode<IBeltanoApi> root)
    {
        return new BeltanoPersonProvider(root.DeviceLogic ?? throw new CoreException("Services aren't initialized"), _logger);
    }

    private IDataProvider<Timezone> createTimezoneProvider(RootNode<IBeltanoApi> root)
    {
        return new BeltanoTimezoneProvider(root.DeviceLogic ?? throw new CoreException("Services aren't initialized"), _logger);
    }
}
