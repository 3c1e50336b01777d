/*
 * Routes the MQTT library's diagnostics into a Microsoft.Extensions.Logging logger typed for
 * Broker. Each published entry is formatted first, then written once at the level that matches the
 * library's level. Any exception is logged separately as an error.
 */
using dralaria.driver.mqtt.broker.module.service;
using MQTTnet.Diagnostics.Logger;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.mqtt.broker.module.api;

internal class MQTTLogger : IMqttNetLogger
{
    private readonly ILogger<Broker> _logger;

    public MQTTLogger(ILogger<Broker> logger)
    {
        _logger = logger;
    }

    public bool IsEnabled { get; } = true;

    public void Publish(MqttNetLogLevel logLevel, string source, string message, object[]? parameters, Exception exception)
    {
        // Formats only when parameters exist, so a message with literal braces but no parameters
        // passes through untouched instead of reaching string.Format.
        if (parameters is { Length: > 0 })
        {
            message = string.Format(message, parameters);
        }

        switch (logLevel)
        {
            case MqttNetLogLevel.Verbose:
                _logger.LogTrace("Message processing: {message}", message);
                break;
            case MqttNetLogLevel.Info:
                _logger.LogInformation("Message processing: {message}", message);  
                break;
            case MqttNetLogLevel.Warning:
                _logger.LogWarning("Message processing: {message}", message);  	
                break;
            case MqttNetLogLevel.Error:
                _logger.LogError("Message processing: {message}", message);
                break;
        }

        // Every entry is written again at debug level with the level name prefixed, whether or not
        // the switch above logged it.
        _logger.LogDebug("Message: "+logLevel.ToString()+": "+message);
        if (exception != null)
            _logger.LogError("OOPS, exception {exception}",exception);
    }
}
