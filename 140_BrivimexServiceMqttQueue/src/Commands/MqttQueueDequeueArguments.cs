/*
 * Request for queue_dequeue; Count is 1 when the key is omitted.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_dequeue")]
    public class MqttQueueDequeueArguments {
        
        [JsonProperty("count")]
        public ulong Count { get; set; } = 1;
    }
}
