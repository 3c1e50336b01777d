/*
 * Reply to queue_consume_cancel. It echoes the endpoint signature and reports the queue's top
 * index and length, and all three keys must be present when it is deserialized.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_consume_cancel")]
    public class MqttQueueConsumeCancelResponse {
        
        [JsonProperty("signature")]
        [JsonRequired]
        public EndpointSignature Signature { get; set; }

        [JsonProperty("index_top")]
        [JsonRequired]
        public ulong IndexTop { get; set; }

        [JsonProperty("queue_length")]
        [JsonRequired]
        public ulong QueueLength { get; set; }
    }
}
