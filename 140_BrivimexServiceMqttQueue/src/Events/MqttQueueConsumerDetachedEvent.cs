/*
 * Counterpart of the attached event, named queue_consumer_detached and carrying the same required
 * signature.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Events {
    [Name("queue_consumer_detached")]
    public class MqttQueueConsumerDetachedEvent {
        
        [JsonProperty("signature")]
        [JsonRequired]
        public EndpointSignature Signature { get; set; }
    }
}
