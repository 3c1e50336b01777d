/*
 * Reply to queue_dequeue_rollback with the rolled-back count and the queue length, both required.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_dequeue_rollback")]
    public class MqttQueueDequeueRollbackResponse {

        /// <summary>
        /// The wire key is rolledback_count, whatever the property is named.
        /// </summary>
        [JsonProperty("rolledback_count")]
        [JsonRequired]
        public ulong RollbackedCount { get; set; }

        [JsonProperty("queue_length")]
        [JsonRequired]
        public ulong QueueLength { get; set; }
    }
}
