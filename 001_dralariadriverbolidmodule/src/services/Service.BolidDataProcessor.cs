/*
 * Creates per-unit data consumers and data providers for the Bolid driver, addressed by a uid.
 * Each public create method first asks the driver context for the controller with that uid. If
 * that controller is not a BolidDriver, the method logs an error and returns null; otherwise it
 * takes the unit's root node for that uid. Providers are chosen by the requested data type and
 * built over the root's IContextOrionApi, wrapping the injected inner providers, repository,
 * mapper and API factory. The root must therefore already hold its API when a provider is
 * requested.
 */
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.bolid.module.services;

internal class BolidDPFactory(
    IMapper mapper,
    ILogger<BolidDPFactory> logger,
    IBolidRepository repository,
    IBolidApiFactory apiFactory,
    IStringLocalizer<BolidDPFactory> localizer,
    IDataProvider<Person> innerPersonProvider,
    IDataProvider<Level> innerLevelProvider,
    IDataProvider<Timezone> timezoneProvider,
    IDriverContext driverContext
) : IFactoryDataProcessor
{
    private readonly IMapper _mapper = mapper;
    private readonly ILogger _logger = logger;
    private readonly IStringLocalizer _localizer = localizer;
    private readonly IBolidRepository _repository = repository;
    private readonly IBolidApiFactory _apiFactory = apiFactory;
    private readonly IDataProvider<Person> _innerPersonProvider = innerPersonProvider;
    private readonly IDataProvider<Level> _innerLevelProvider = innerLevelProvider;
    private readonly IDataProvider<Timezone> _timezoneProvider = timezoneProvider;
    private readonly IDriverContext _driverContext = driverContext;

    public string AsmName { get => "dralaria.driver.bolid"; }

    public IDataConsumer? CreateConsumer(string uid)
    {
        if (_driverContext.GetDeviceController(uid) is not BolidDriver unit)
        {
            _logger.LogError(Driver.LogId, "[{service}] Failed to get device. Uid: {uid}", nameof(BolidDPFactory), uid);
            return null;
        }

        // No getApi check runs here, so a consumer is still created when the root's DeviceLogic is
        // null, unlike the providers below.
        return new BolidDataConsumer(_logger, _localizer, _apiFactory, _innerPersonProvider, unit.GetRoot(uid));
    }

    public IDataProvider<TData>? CreateDataProvider<TData>(string uid)
    {
        if (_driverContext.GetDeviceController(uid) is not BolidDriver unit)
        {
            _logger.LogError(Driver.LogId, "[{service}] Failed to get device. Uid: {uid}", nameof(BolidDPFactory), uid);
            return null;
        }

        var type = typeof(TData);
        var root = unit.GetRoot(uid);

        // Each arm matches only when TData is exactly that type, which is what makes the cast to
        // IDataProvider<TData> valid. For example, CreateDataProvider<Level> takes the second arm,
        // while a derived or unrelated type falls through to null.
        var dataProvider = type switch
        {
            var t when t == typeof(Person) => (IDataProvider<TData>)createPersonProvider(root),
            var t when t == typeof(Level) => (IDataProvider<TData>)createLevelProvider(root),
            var t when t == typeof(Timezone) => (IDataProvider<TData>)createTimezoneProvider(root),
            _ => null
        };

        // Null here can only mean an unsupported TData. A missing controller has already returned
        // above, and a root without an API throws from getApi before reaching this point.
        if (dataProvider == null)
        {
            _logger.LogWarning(Driver.LogId, "Data provider from controller is not found");
        }

        return dataProvider;
    }

    // The server reads no cards for the host.
    public IControlReader CreateControlReader(string uid) => null!;

    private IDataProvider<Person> createPersonProvider(RootNode<IContextOrionApi> root)
    {
        // The person provider gets its own new level provider built from the same root, not one
        // shared with CreateDataProvider<Level> callers.
        return new PersonProvider(createLevelProvider(root), _innerPersonProvider, _repository, _mapper, _apiFactory, getApi(root), _logger);
    }

    private IDataProvider<Level> createLevelProvider(RootNode<IContextOrionApi> root)
    {
        return new AccessLevelProvider(_innerLevelProvider, _repository, root, _mapper, _apiFactory, getApi(root), _logger);
    }

    private IDataProvider<Timezone> createTimezoneProvider(RootNode<IContextOrionApi> root)
    {
        return new TimezoneProvider(_repository, _mapper, _apiFactory, getApi(root), _timezoneProvider, _logger);
    }

    private IContextOrionApi getApi(RootNode<IContextOrionApi> root)
    {
        // Throws CoreException with InvalidOperation when the root has no API. Every provider
        // creation therefore fails with an exception rather than building a provider over a null
        // connection.
        return root.DeviceLogic ?? throw new CoreException("Api is not initialized", CoreError.InvalidOperation);
    }
}
