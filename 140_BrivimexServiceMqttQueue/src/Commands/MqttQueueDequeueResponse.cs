/*
 * Reply to queue_dequeue: the returned items plus the queue length, whose key is required.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_dequeue")]
    public class MqttQueueDequeueResponse : EntityItems<MqttQueueItemDto> {
  
        [JsonProperty("queue_length")]
        [JsonRequired]
        public ulong QueueLength { get; set; }
    }
}
