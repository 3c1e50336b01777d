/*
 * Adapts the OPC library's AxxOpcRcw.ILogger to Microsoft logging, tagging every message with the
 * EventId built from LoggerExtension.Code and LoggerExtension.Name. Library levels are shifted on
 * the way through: Debug becomes Information, Info becomes Warning, Error stays Error and Fatal
 * becomes Critical.
 */
using System;
using Microsoft.Extensions.Logging;
using dralaria.driver.opc.da.module.utils;

namespace dralaria.driver.opc.da.module.service;
#nullable enable

public class OpcLogger : AxxOpcRcw.ILogger
{
    private ILogger _logger;


    public OpcLogger( ILoggerFactory loggerFactory )
    {
      _logger = loggerFactory.CreateLogger<OpcLogger>();
    }

    public void Log( AxxOpcRcw.LogLevel level, string log )
    {
      _logger.Log(
        getLogLevel( level ),
        new EventId( LoggerExtension.Code, LoggerExtension.Name ),
        log
      );
    }

    /// <summary>
    /// Same as the two-argument overload, but the exception goes to the logger alongside the
    /// message.
    /// </summary>
    public void Log( AxxOpcRcw.LogLevel level, string log, Exception ex )
    {
      _logger.Log(
              getLogLevel( level ),
              new EventId( LoggerExtension.Code, LoggerExtension.Name ),
              ex,
              log
            );
    }

    /// <summary>
    /// A level with no arm here makes the switch expression throw SwitchExpressionException.
    /// </summary>
    private Microsoft.Extensions.Logging.LogLevel getLogLevel( AxxOpcRcw.LogLevel level )
      => level switch
      {
        AxxOpcRcw.LogLevel.Debug => Microsoft.Extensions.Logging.LogLevel.Information,
        AxxOpcRcw.LogLevel.Error => Microsoft.Extensions.Logging.LogLevel.Error,
        AxxOpcRcw.LogLevel.Info  => Microsoft.Extensions.Logging.LogLevel.Warning,
        AxxOpcRcw.LogLevel.Fatal => Microsoft.Extensions.Logging.LogLevel.Critical,
      };
}
