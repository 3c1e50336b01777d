/*
 * A single topic that a queue subscribes to.
 */
using Newtonsoft.Json;


namespace Brivimex.Service.MqttQueue {

    public class MqttQueueSubscription {

        [JsonProperty(PropertyName = "topic")]
        public string Topic { get; set; }
    }
}
