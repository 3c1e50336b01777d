/*
 * Request for queue_dequeue_uncommitted: Count defaults to 1, and CommitTimeout stays null unless
 * the JSON supplies it.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {

    [Name("queue_dequeue_uncommitted")]
    public class MqttQueueDequeueUncommittedArguments {

        [JsonProperty("commit_timeout")]
        public TimeSpan? CommitTimeout { get; set; }

        [JsonProperty("count")]
        public ulong Count { get; set; } = 1;
    }
}
