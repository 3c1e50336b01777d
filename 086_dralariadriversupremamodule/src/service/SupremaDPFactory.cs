/*
 * Builds the data consumer and the per-type data providers for one Suprema device, found by uid
 * through the driver context. Each call fetches the SupremaDriver registered for that uid, takes
 * its root node, and wraps the node's API object in the provider for the requested type. The
 * person provider also receives the shared CustomFieldMapper, and the level provider receives the
 * root's door access. A device that cannot be found is logged and yields null, while a missing API
 * or mapper throws CoreException.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.custom_fields;
using dralaria.driver.suprema.module.extensions;
using dralaria.driver.suprema.module.service.data_providers;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.suprema.module.service;

internal class SupremaDPFactory : IFactoryDataProcessor
{
    private readonly ILogger _logger;

    private readonly IStringLocalizer _localizer;
    /// <summary>
    /// This injected person provider is handed unchanged to every consumer created here. It is
    /// separate from the SupremaPersonProvider built per device.
    /// </summary>
    private readonly IDataProvider<Person> _innerPersonProvider;

    private readonly IDriverContext _driverContext;

    public string AsmName => "dralaria.driver.suprema";

    public SupremaDPFactory(
        ILogger<SupremaDPFactory> logger,
        IStringLocalizer<SupremaDPFactory> localizer,
        IDataProvider<Person> innerPersonProvider,
        IDriverContext driverContext)
    {
        _logger = logger;

        _localizer = localizer;
        _innerPersonProvider = innerPersonProvider;
        _driverContext = driverContext;
    }

    public IDataConsumer? CreateConsumer(string uid)
    {
        // Both a uid with no controller and a uid owned by another driver type end up here, so
        // callers must handle null.
        if (_driverContext.GetDeviceController(uid) is not SupremaDriver driver)
        {
            _logger.LogError(SupremaConstants.LOG_ID, "[{service}] Failed to get device. Uid: {uid}", nameof(SupremaDPFactory), uid);
            return null;
        }

        var root = driver.GetRoot(uid);

        return new SupremaDataConsumer(_logger, _localizer, _innerPersonProvider, root);
    }

    public IDataProvider<TData>? CreateDataProvider<TData>(string uid)
    {
        if (_driverContext.GetDeviceController(uid) is not SupremaDriver driver)
        {
            _logger.LogError(SupremaConstants.LOG_ID, "[{service}] Failed to get device. Uid: {uid}", nameof(SupremaDPFactory), uid);
            return null;
        }

        var type = typeof(TData);

        _logger.LogDebug(SupremaConstants.LOG_ID, "[{Service}] CreateDataProvider {DataType} for uid {Uid}", nameof(SupremaDPFactory), type.Name, uid);

        // Only an exact type match is accepted, so a subclass of Person gets null. The cast holds
        // because each branch returns a provider for exactly TData; for example, TData =
        // Department yields IDataProvider<Department>.
        if (type == typeof(Person)) return (IDataProvider<TData>)createPersonProvider(driver.GetRoot(uid));
        if (type == typeof(Department)) return (IDataProvider<TData>)createDepartmentProvider(driver.GetRoot(uid));
        if (type == typeof(Level)) return (IDataProvider<TData>)createLevelProvider(driver.GetRoot(uid));
        if (type == typeof(Timezone)) return (IDataProvider<TData>)createTimezoneProvider(driver.GetRoot(uid));

        return null; // not found
    }

    public IControlReader? CreateControlReader(string unitUid) { return null; }

    private IDataProvider<Person> createPersonProvider(RootNode<ISupremaApi> root)
    {
        var cfMapper = _driverContext.GetService<CustomFieldMapper>()
                       ?? throw new CoreException("CustomFieldMapper is null");

        return new SupremaPersonProvider(getApi(root), cfMapper, _logger);
    }

    private IDataProvider<Department> createDepartmentProvider(RootNode<ISupremaApi> root) => new SupremaDepartmentProvider(getApi(root), _logger);

    private IDataProvider<Level> createLevelProvider(RootNode<ISupremaApi> root) => new SupremaLevelProvider(getApi(root), root.ToDoorAccess(), _logger);

    private IDataProvider<Timezone> createTimezoneProvider(RootNode<ISupremaApi> root) => new SupremaTimezoneProvider(getApi(root), _logger);

    /// <summary>
    /// This throws only while a provider is being built, so a root without device logic fails
    /// inside CreateDataProvider, after the device lookup has already succeeded.
    /// </summary>
    private ISupremaApi getApi(RootNode<ISupremaApi> root) => root.DeviceLogic ?? throw new CoreException("Api is null");
}
