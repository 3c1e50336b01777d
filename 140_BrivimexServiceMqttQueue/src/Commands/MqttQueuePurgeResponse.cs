/*
 * Reply to queue_purge reports only the queue length, which must be present when deserialized.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_purge")]
    public class MqttQueuePurgeResponse {
        
        [JsonProperty("queue_length")]
        [JsonRequired]
        public ulong QueueLength { get; set; }
    }
}
