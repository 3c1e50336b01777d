/*
 * Short form of a queue with only its name and configuration. Both are Required.Always, so reading
 * JSON that lacks either throws.
 */
using Newtonsoft.Json;


namespace Brivimex.Service.MqttQueue {
    [Name("mqtt_queue_digest")]
    public class MqttQueueDigestDto {

        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "configuration", Required = Required.Always)]
        public MqttQueueConfiguration Configuration { get; set; }
    }
}
