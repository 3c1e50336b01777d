/*
 * Adapts NModbus logging to Microsoft.Extensions.Logging by casting each NModbus level to LogLevel
 * by numeric value and tagging every entry with Driver.LogId.
 */
using dralaria.driver.modbus.module.consts;
using Microsoft.Extensions.Logging;
using NModbus;

namespace dralaria.driver.modbus.module.services;
internal sealed class ModbusLogger : IModbusLogger
{
    ILogger<ModbusLogger> m_logger;
    public ModbusLogger(ILogger<ModbusLogger> logger) => m_logger = logger;
    public void Log(LoggingLevel level, string message) => m_logger.Log((LogLevel)level, Driver.LogId, message, Array.Empty<object>());
    public bool ShouldLog(LoggingLevel level) => m_logger.IsEnabled((LogLevel)level);
}
