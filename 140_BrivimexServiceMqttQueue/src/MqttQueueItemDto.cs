/*
 * Pairs one queued MQTT delivery with its numeric id; JSON must contain both.
 */
using Newtonsoft.Json;

using Brivimex.Bus.Mqtt;


namespace Brivimex.Service.MqttQueue {
    [Name("mqtt_queue_item")]
    public class MqttQueueItemDto {

        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public ulong ID { get; set; }

        [JsonProperty(PropertyName = "item", Required = Required.Always)]
        public MqttDelivery Item { get; set; }
    }
}
