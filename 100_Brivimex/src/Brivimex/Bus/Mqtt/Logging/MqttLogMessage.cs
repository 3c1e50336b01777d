/*
 * Defines the JSON form of one log entry published over MQTT, with fixed lowercase property names.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Json.Serialization.ISO8601;

namespace Brivimex.Bus.Mqtt.Logging
{
    [System.Name("log_message")]
    public class MqttLogMessage
    {
        [JsonProperty(PropertyName = "timestamp")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public System.DateTimeOffset Timestamp { get; set; }
        [JsonProperty(PropertyName = "logger")]
        public string Logger { get; set; }

        /// <summary>
        /// Stays null unless MqttLogger saw a non-zero event id, so entries without an event carry
        /// no code.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public int? Code { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Written and read as the short name, for example "info" rather than 2.
        /// </summary>
        [JsonProperty(PropertyName = "level")]
        [JsonConverter(typeof(LogLevelJsonConverter))]
        public LogLevel Level { get; set; }
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }
        /// <summary>
        /// Built by MqttLogger from the exception passed to Log, which may be null.
        /// </summary>
        [JsonProperty(PropertyName = "exception")]
        public System.ExceptionRepresentation Exception { get; set; }
    }
}
