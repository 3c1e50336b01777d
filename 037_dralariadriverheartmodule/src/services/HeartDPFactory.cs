/*
 * Builds data consumers for the heart driver. CreateConsumer asks the injected HeartDriver for the
 * root belonging to a uid, looks up the node with that same uid, and hands both to a
 * HeartDataConsumer together with the person provider and localizer. The control-reader and
 * data-provider methods return null.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.heart.module.api;
using dralaria.driver.heart.module.api.interfaces;
using dralaria.driver.heart.module.consts;
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.heart.module.services;

internal class HeartDPFactory : IFactoryDataProcessor
{
    readonly ILogger _logger;
    readonly IStringLocalizer _localizer;
    readonly IDataProvider<Person> _personProvider;
    readonly HeartDriver _driver;

    public HeartDPFactory(ILogger<HeartDPFactory> logger, IDataProvider<Person> personProvider, IStringLocalizer<HeartDPFactory> localizer, HeartDriver driver)
    {
        _logger = logger;
        _localizer = localizer;
        _personProvider = personProvider;
        _driver = driver;
    }

    public string AsmName => "dralaria.driver.heart";

    public IDataConsumer? CreateConsumer(string uid)
    {
        // The same uid selects both the root and the node inside it.
        var root = _driver.GetRoot(uid);
        var unit = root.GetNode(uid);

        // A missing node is logged as a warning and gives null rather than an exception, so
        // callers must handle a null consumer.
        if (unit is null)
        {
            _logger.LogWarning(DriverConst.LOG_ID, "Consumer from controller is not found");
            return null;
        }

        // The consumer gets the root and the unit so the person provider's people can be written to
        // the unit's terminals.
        return new HeartDataConsumer(_personProvider, _localizer, root, unit);
    }

    public IControlReader? CreateControlReader(string unitUid)
    {
        return null;
    }

    public IDataProvider<TData> CreateDataProvider<TData>(string uid)
    {
        return null;
    }
}
