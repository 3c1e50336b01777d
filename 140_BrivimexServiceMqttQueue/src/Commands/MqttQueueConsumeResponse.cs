/*
 * Reply to queue_consume, with the same shape as the cancel reply: signature, top index and queue
 * length, each a required JSON key.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_consume")]
    public class MqttQueueConsumeResponse {
        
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
