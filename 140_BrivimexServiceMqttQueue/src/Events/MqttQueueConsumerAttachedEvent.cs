/*
 * Event queue_consumer_attached identifies the attached consumer by its required endpoint
 * signature.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Events {
    [Name("queue_consumer_attached")]
    public class MqttQueueConsumerAttachedEvent {
        
        [JsonProperty("signature")]
        [JsonRequired]
        public EndpointSignature Signature { get; set; }
    }
}
