/*
 * Reply to queue_dequeue_commit giving how many items were committed and the queue length, both
 * required keys.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_dequeue_commit")]
    public class MqttQueueDequeueCommitResponse {

        [JsonProperty("committed_count")]
        [JsonRequired]
        public ulong CommittedCount { get; set; }

        [JsonProperty("queue_length")]
        [JsonRequired]
        public ulong QueueLength { get; set; }
    }
}
