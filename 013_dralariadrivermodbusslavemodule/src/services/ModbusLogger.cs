/*
 * Adapts NModbus logging onto a Microsoft.Extensions.Logging logger, so library messages and level
 * checks go through the host's logging.
 */
using dralaria.driver.modbus_slave.module.consts;
using Microsoft.Extensions.Logging;
using NModbus;

namespace dralaria.driver.modbus_slave.module.services;

internal sealed class ModbusLogger : IModbusLogger
{
    private readonly ILogger<ModbusLogger> _logger;

    public ModbusLogger(ILogger<ModbusLogger> logger)
    {
        _logger = logger;
    }

    public void Log(LoggingLevel level, string message)
    {
        // The cast maps by number, so each LoggingLevel becomes the LogLevel with the same value;
        // every entry carries Constants.LogId.
        _logger.Log((LogLevel)level, Constants.LogId, message);
    }

    public bool ShouldLog(LoggingLevel level)
    {
        return _logger.IsEnabled((LogLevel)level);
    }
}
