/*
 * Purge event carrying only the queue length; unlike its sibling events it has no Name attribute.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Events {

    public class MqttQueuePurgedEvent {
        
        [JsonProperty("queue_length")]
        [JsonRequired]
        public ulong QueueLength { get; set; }
    }
}
