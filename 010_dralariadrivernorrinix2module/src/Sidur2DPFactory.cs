/*
 * Builds data consumers and data providers for units of a device. Each call first asks the driver
 * context for the controller of the uid and goes on only if it is a Norrinix2Driver. A consumer is
 * given the unit's root and node, along with the injected converter, time zone and person
 * providers and localizer. A provider is built only for Person and works over the root's API. A
 * missing controller, node or provider yields null and logs a warning, while a root without an API
 * throws.
 */
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.norrinix2.module.api;
using dralaria.lib.draw.service;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using dralaria.driver.norrinix2.module.services;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.norrinix2.module;

internal class Sidur2DPFactory : IFactoryDataProcessor
{
    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly IImageConverter<Norrinix2Driver> _converter;
    private readonly IDataProvider<Timezone> _tzProvider;
    private readonly IDataProvider<Person> _personProvider;
    private readonly IStringLocalizer _localizer;
    private readonly IDriverContext _driverContext;
    private EventId LOG_ID;


    public Sidur2DPFactory(ILogger<Norrinix2Factory> logger, IMapper mapper, IImageConverter<Norrinix2Driver> converter,
        IDataProvider<Timezone> tzProvider, IDataProvider<Person> personProvider, IStringLocalizer<Norrinix2Factory> localizer, IDriverContext driverContext)
    {
        _logger = logger;
        _mapper = mapper;
        _converter = converter;
        _tzProvider = tzProvider;
        _personProvider = personProvider;
        _localizer = localizer;
        _driverContext = driverContext;
    }

    public string AsmName => Consts.ASSEMBLY;

    public IDataConsumer? CreateConsumer(string uid)
    {
        // Returns null rather than throwing when the uid belongs to no Norrinix2Driver, so callers
        // must handle a missing consumer.
        var dLogic = _driverContext.GetDeviceController(uid);
        if (dLogic is not Norrinix2Driver driver)
        {
            _logger.LogWarning(LOG_ID, "[{service}] Failed to get device. Uid: {uid}", nameof(Sidur2DPFactory), uid);
            return null;
        }

        // The same uid selects the root and then the node inside it. A missing node is reported
        // below instead of thrown.
        var driverRoot = driver.GetRoot(uid);
        var driverUnit = driverRoot.GetNode(uid);

        if (driverUnit is null)
        {
            _logger.LogWarning(LOG_ID, "[{service}] Consumer from controller is not found. Uid: {uid}", nameof(Sidur2DPFactory), uid);
            return null;
        }

        return new Norrinix2DataConsumer(_converter, _logger, _tzProvider, _personProvider, _localizer, driverRoot, driverUnit);
    }

    public IControlReader? CreateControlReader(string unitUid)
    {
        return null;
    }

    public IDataProvider<TData>? CreateDataProvider<TData>(string uid)
    {
        var dLogic = _driverContext.GetDeviceController(uid);
        if (dLogic is not Norrinix2Driver driver)
        {
            _logger.LogWarning(LOG_ID, "[{service}] Failed to get device. Uid: {uid}", nameof(Sidur2DPFactory), uid);
            return null;
        }

        var type = typeof(TData);

        // Only Person gets a provider, and every other TData falls to null. The as cast turns
        // IDataProvider<Person> into IDataProvider<TData>, which holds because TData is Person in
        // that branch.
        var provider = (type == typeof(Person)) switch
        {
            true => createPersonProvider(driver.GetRoot(uid)) as IDataProvider<TData>,
            false => null
        };

        if (provider is null)
        {
            _logger.LogWarning(Consts.LOG_ID, "Data provider from controller is not found");
        }

        return provider;
    }

    private IDataProvider<Person>? createPersonProvider(RootNode<INorrinixApi> root)
    {
        return new Norrinix2PersonProvider(_mapper, getApi(root), _logger);
    }

    private INorrinixApi getApi(RootNode<INorrinixApi> root)
    {
        // A root whose API is not yet set throws CoreException with DRIVER_API_NOT_INITIALIZED. So
        // a Person request can throw here instead of returning null.
        return root.DeviceLogic ?? throw new CoreException("Api is null", CoreError.DRIVER_API_NOT_INITIALIZED);
    }
}
