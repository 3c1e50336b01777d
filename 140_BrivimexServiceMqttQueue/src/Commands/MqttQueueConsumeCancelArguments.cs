/*
 * Request body for queue_consume_cancel; deserialization fails if the JsonRequired signature key
 * is missing or null.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_consume_cancel")]
    public class MqttQueueConsumeCancelArguments {
        
        [JsonProperty("signature")]
        [JsonRequired]
        public EndpointSignature Signature { get; set; }
    }
}
