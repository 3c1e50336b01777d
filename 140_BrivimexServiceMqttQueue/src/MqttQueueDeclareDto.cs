/*
 * Request body for declaring a queue. If no name is given, the name is a new GUID string passed
 * through the file-name normalizer, and the configuration starts out empty.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Brivimex.Service.MqttQueue {

    [Name("mqtt_queue_declare")]
    public class MqttQueueDeclareDto {

        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; } = MqttQueueName.EnsureIsValid(Guid.NewGuid().ToString());

        [JsonProperty(PropertyName = "configuration")]
        public MqttQueueConfiguration Configuration { get; set; } = new MqttQueueConfiguration();
    }
}
