/*
 * Request for queue_peek; an empty JSON object yields IndexFrom 0 and Count 1.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_peek")]
    public class MqttQueuePeekArguments {

        [JsonProperty("index_from")]
        public ulong IndexFrom { get; set; }

        [JsonProperty("count")]
        public ulong Count { get; set; } = 1;
    }
}
