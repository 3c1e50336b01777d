/*
 * Adapts the OPC library's logger interface to Microsoft.Extensions.Logging, writing every message
 * under the driver's log id with its level translated.
 */
using dralaria.driver.opc.da.module.consts;
using AxxOpcRcw;
using Microsoft.Extensions.Logging;
using System;

namespace dralaria.driver.opc.da.module.services
{
    internal sealed class OpcLogger : AxxOpcRcw.ILogger
    {
        private ILogger<OpcLogger> m_Logger;

        public OpcLogger(ILogger<OpcLogger> logger)
        {
            m_Logger = logger;
        }

        public void Log(AxxOpcRcw.LogLevel level, string log)
        {
            m_Logger.Log(getLogLevel(level), DriverConsts.LogId, log);
        }

        public void Log(AxxOpcRcw.LogLevel level, string log, Exception ex)
        {
            m_Logger.Log(getLogLevel(level), DriverConsts.LogId, ex, log);
        }

        /// <summary>
        /// Debug messages are raised to Information; any level not listed maps to None, which
        /// standard logging providers treat as disabled, so those messages are dropped.
        /// </summary>
        private Microsoft.Extensions.Logging.LogLevel getLogLevel(AxxOpcRcw.LogLevel level)
        {
            return level switch
            {
                AxxOpcRcw.LogLevel.Debug => Microsoft.Extensions.Logging.LogLevel.Information,
                AxxOpcRcw.LogLevel.Error => Microsoft.Extensions.Logging.LogLevel.Error,
                AxxOpcRcw.LogLevel.Warning => Microsoft.Extensions.Logging.LogLevel.Warning,
                AxxOpcRcw.LogLevel.Critical => Microsoft.Extensions.Logging.LogLevel.Critical,
                _ => Microsoft.Extensions.Logging.LogLevel.None,
            };
        }
    }
}
