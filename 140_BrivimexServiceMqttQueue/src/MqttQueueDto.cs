/*
 * Full form of a queue with its name, file path, configuration and state, all required on
 * deserialization. Correlation data is the only optional field and is kept as raw JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Brivimex.Service.MqttQueue {
    [Name("mqtt_queue")]
    public class MqttQueueDto {

        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "file_path", Required = Required.Always)]
        public string FilePath { get; set; }

        [JsonProperty(PropertyName = "configuration", Required = Required.Always)]
        public MqttQueueConfiguration Configuration { get; set; }

        /// <summary>
        /// An arbitrary JToken, so any JSON shape is kept as is.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }

        [JsonProperty(PropertyName = "state", Required = Required.Always)]
        public MqttQueueState State { get; set; }
    }
}
