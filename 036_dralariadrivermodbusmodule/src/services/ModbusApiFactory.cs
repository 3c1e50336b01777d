/*
 * Creates the Modbus and event APIs for a root unit, handing each of them the injected options and
 * logger. GetEventApi needs an IModbusApi, so GetModbusApi runs first and its result is passed in.
 * The event API also receives the shared change observable, the localizer and a cancellation
 * token. Dispose releases nothing, because the factory owns no resources.
 */
using dralaria.driver.modbus.module.api.impl;
using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.interfaces;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using NModbus;

namespace dralaria.driver.modbus.module.services;
internal sealed class ModbusApiFactory : IModbusApiFactory
{
    private IOptions<ModbusOptions> _options;
    private IConfigurationChangesObservable _configurationChanges;
    private IStringLocalizer<ModbusApiFactory> _localizer;
    private ILogger<ModbusApiFactory> _logger;
    private IModbusLogger _modbusLogger;

    public ModbusApiFactory(
        IOptions<ModbusOptions> options,
        IConfigurationChangesObservable configurationChanges,
        IStringLocalizer<ModbusApiFactory> localizer,
        ILogger<ModbusApiFactory> logger,
        IModbusLogger modbusLogger)
    {
        _options = options;
        _configurationChanges = configurationChanges;
        _localizer = localizer;
        _logger = logger;
        _modbusLogger = modbusLogger;
    }

    public IModbusApi GetModbusApi(RootSettings rootSettings)
    {
        // A new NModbus factory is created on every call. With null and true it keeps NModbus's
        // built-in function services, and it logs through the injected IModbusLogger.
        var modbusFactory = new NModbus.ModbusFactory(null, true, _modbusLogger);

        return new ModbusApi(rootSettings, modbusFactory, _options, _logger);
    }

    public IEventApi GetEventApi(IModbusApi modbusApi, IUnit root, CancellationToken token)
    {
        // The token is passed through to EventApi.
        return new EventApi(root, modbusApi, _options, _configurationChanges, _localizer, _logger, token);
    }

    public void Dispose() { }
}
