/*
 * Bridges MQTTnet logging to Microsoft.Extensions.Logging. Calls are forwarded to an inner
 * MqttNetEventLogger, and its published-message event is handled here. Each message gets its level
 * mapped, is dropped if it falls below the optional confine level or reports a routine connection
 * fault, and is otherwise sent to the ILogger.
 */
using System;
using MQTTnet;
using MQTTnet.Diagnostics.Logger;
using MQTTnet.Server;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using MQTTnet.Exceptions;

namespace Brivimex.Bus.Mqtt
{
    public class MqttNetLogger : IMqttNetLogger
    {
        private readonly ILogger                _logger         ;
        private readonly MqttNetEventLogger _inner = new MqttNetEventLogger();
        private readonly LogLevel?              _confineToLevel ;

        public MqttNetLogger(ILogger logger, LogLevel? confineToLevel = null)
        { 
            _logger             = logger;
            _confineToLevel     = confineToLevel; 
            _inner.LogMessagePublished+= LogMessagePublished;
        }

        public MqttNetSourceLogger CreateScopedLogger(string source)
            => _inner.WithSource(source);

        public bool IsEnabled => _inner.IsEnabled;

        public void Publish(MqttNetLogLevel logLevel, string source, string message, object[] parameters, Exception exception)
            => _inner.Publish(logLevel, source, message, parameters, exception);

        private void LogMessagePublished(Object sender, MqttNetLogMessagePublishedEventArgs args)
        {
            // MQTTnet Info maps to Debug rather than Information, and any unlisted level maps to
            // Trace.
            var level = args.LogMessage.Level switch {
                MqttNetLogLevel.Verbose => LogLevel.Trace      ,
                MqttNetLogLevel.Info    => LogLevel.Debug      ,
                MqttNetLogLevel.Warning => LogLevel.Warning    ,
                MqttNetLogLevel.Error   => LogLevel.Error      ,
                _                       => LogLevel.Trace
            };

            // Example: with confineToLevel Warning, Verbose (Trace) and Info (Debug) messages are
            // dropped, while Warning and Error messages pass. With confineToLevel Information,
            // Info messages are dropped too.
            if(_confineToLevel.IsNotNull() && level < _confineToLevel)
                return;

            // Timeout and communication exceptions, socket error code 107, and messages beginning
            // with "Disconnected" or "Timeout while waiting for response packet" are never logged,
            // whatever their level.
            if(args.LogMessage.Exception      is MqttCommunicationTimedOutException 
            || args.LogMessage.Exception      is MqttCommunicationException
            || args.LogMessage.Message    .StartsWith("Disconnected")
            || args.LogMessage.Exception is SocketException { ErrorCode: 107 }
            || args.LogMessage.Message    .StartsWith("Timeout while waiting for response packet"))
                return;

            _logger?.Log(level, args.LogMessage.Exception, args.LogMessage.Message);
        }
    }
}
