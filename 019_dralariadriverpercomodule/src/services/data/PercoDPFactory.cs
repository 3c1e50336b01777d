/*
 * Builds data consumers for PERCo devices. CreateConsumer looks up the device controller for a uid
 * through the driver context. Only when that controller is a PercoDriver does it wrap the driver's
 * root node for the uid, with the shared logger, localizer and person and timezone providers, in a
 * PercoDataConsumer. The other two factory methods return null.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.perco.module.consts;
using dralaria.driver.perco.module.service;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.services.data;

public class PercoDPFactory : IFactoryDataProcessor
{
    private readonly IDriverContext _driverContext;

    private readonly ILogger _logger;

    private readonly IStringLocalizer<PercoDPFactory> _stringLocalizer;

    private readonly IDataProvider<Person> _dataProvider;

    private readonly IDataProvider<Timezone> _timezoneProvider;

    public string AsmName => "dralaria.driver.perco";

    public PercoDPFactory(ILogger<PercoDPFactory> logger, IDriverContext driverContext, IStringLocalizer<PercoDPFactory> stringLocalizer, IDataProvider<Person> dataProvider, IDataProvider<Timezone> timezoneProvider)
    {
        _driverContext = driverContext;
        _logger = logger;
        _stringLocalizer = stringLocalizer;
        _dataProvider = dataProvider;
        _timezoneProvider = timezoneProvider;
    }

    public IDataConsumer CreateConsumer(string uid)
    {
        IDeviceController deviceController = _driverContext.GetDeviceController(uid);
        PercoDriver percoDriver = deviceController as PercoDriver;
        // A missing controller and a controller of another driver type both end here, so callers
        // get null and an error log rather than an exception.
        if (percoDriver == null)
        {
            _logger.LogError(DriverConsts.LogId, "[{service}] Failed to get device. Uid: {uid}", "PercoDPFactory", uid);
            return null;
        }
        // The same uid is passed to GetRoot, so the consumer is bound to the root node of that
        // device.
        return new PercoDataConsumer(_logger, percoDriver.GetRoot(uid), _stringLocalizer, _dataProvider, _timezoneProvider);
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
