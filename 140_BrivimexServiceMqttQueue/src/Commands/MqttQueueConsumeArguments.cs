/*
 * Request body for queue_consume: a required endpoint signature plus optional parameters.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Commands {
    [Name("queue_consume")]
    public class MqttQueueConsumeArguments {
        
        [JsonProperty("signature")]
        [JsonRequired]
        public EndpointSignature Signature { get; set; }

        /// <summary>
        /// Starts as a new object, so a payload without this key leaves it non-null.
        /// </summary>
        [JsonProperty("parameters")]
        public MqttQueueConsumeParameters Parameters { get; set; } = new MqttQueueConsumeParameters();
    }
}
