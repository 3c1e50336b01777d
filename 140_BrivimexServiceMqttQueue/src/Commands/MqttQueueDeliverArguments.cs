/*
 * Payload for queue_deliver: a batch of queue items plus the current queue length, a required key.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_deliver")]
    public class MqttQueueDeliverArguments : EntityItems<MqttQueueItemDto> {

        [JsonProperty("queue_length")]
        [JsonRequired]
        public ulong QueueLength { get; set; }
    }
}
