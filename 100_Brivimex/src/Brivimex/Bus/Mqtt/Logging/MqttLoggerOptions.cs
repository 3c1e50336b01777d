/*
 * Settings read by MqttLoggerProvider: a category filter and a minimum level, Information by
 * default.
 */
using Microsoft.Extensions.Logging;

namespace Brivimex.Bus.Mqtt.Logging
{
    public class MqttLoggerOptions
    {
        public System.Func<string, bool> CategoryFiter { get; set; }
        public LogLevel LogLevel { get; set; } = LogLevel.Information;
    }
}
