/*
 * Reply to queue_dequeue_uncommitted, shaped like the queue_dequeue reply: returned items plus the
 * required queue length.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_dequeue_uncommitted")]
    public class MqttQueueDequeueUncommittedResponse : EntityItems<MqttQueueItemDto> {
  
        [JsonProperty("queue_length")]
        [JsonRequired]
        public ulong QueueLength { get; set; }
    }
}
