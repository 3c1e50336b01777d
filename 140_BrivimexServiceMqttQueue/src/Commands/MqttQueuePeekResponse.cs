/*
 * Reply to queue_peek with the peeked items and the queue length, a required key.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_peek")]
    public class MqttQueuePeekResponse : EntityItems<MqttQueueItemDto> {

        [JsonProperty("queue_length")]
        [JsonRequired]
        public ulong QueueLength { get; set; }
    }
}
