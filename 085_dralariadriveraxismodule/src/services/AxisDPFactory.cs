/*
 * Builds data consumers for Axis devices managed by the driver. The constructor only stores the
 * injected services. CreateConsumer looks up the device controller registered for a uid in the
 * driver context. When that controller is an AxisDriver, it passes the driver's root unit for the
 * uid, the localizer, the repository and the person, time zone and level providers to a new
 * AxisDataConsumer.
 */
using dralaria.boilerplate.data.service;
using dralaria.boilerplate.data.model;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.axis.module.consts;
using dralaria.driver.axis.module.interfaces;
using dralaria.driver.axis.module.models;

namespace dralaria.driver.axis.module.services;

class AxisDPFactory : IFactoryDataProcessor
{
    public string AsmName => "dralaria.driver.axis";

    private readonly ILogger _logger;
    private readonly IDriverContext _driverContext;
    private readonly IStringLocalizer<AxisDPFactory> _localizer;
    private readonly IDataProvider<Person> _personProvider;
    private readonly IDataProvider<Timezone> _tzProvider;
    private readonly IDataProvider<Level> _accessLevelProvider;
    private readonly IAxisRepository _repository;

    public AxisDPFactory(ILogger<AxisDPFactory> logger, 
                        IDriverContext driverContext, 
                        IStringLocalizer<AxisDPFactory> stringLocalizer, 
                        IAxisRepository repository,
                        IDataProvider<Person> dataProvider,
                        IDataProvider<Timezone> timezoneProvider,
                        IDataProvider<Level> levelProvider)
    {
        _localizer = stringLocalizer;
        _personProvider = dataProvider;
        _tzProvider = timezoneProvider;
        _accessLevelProvider = levelProvider;
        _repository = repository;

        _logger = logger;
        _driverContext = driverContext;
    }

    public IDataConsumer CreateConsumer(string uid)
    {
        var deviceController = _driverContext.GetDeviceController(uid);

        // A controller that is not an AxisDriver, or a null result, is logged with the uid and
        // yields null, so callers must handle a missing consumer.
        if (deviceController is not AxisDriver driver)
        {
            _logger.LogError(PARAMS.LoggerID, "[{service}] Failed to get device. Uid: {uid}", nameof(AxisDPFactory), uid);
            return null;
        }

        // Each call builds a new consumer, but the repository and providers are the ones this
        // factory was constructed with, so all consumers from one factory share them.
        return new AxisDataConsumer(_logger, 
                                    driver.GetRoot(uid), 
                                    _localizer, 
                                    _repository, 
                                    _personProvider, 
                                    _tzProvider, 
                                    _accessLevelProvider);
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
