/*
 * Holds consume options; BatchSize defaults to 100 unless JSON supplies it.
 */
using Newtonsoft.Json;


namespace Brivimex.Service.MqttQueue {

    public class MqttQueueConsumeParameters {

        [JsonProperty(PropertyName = "batch_size")]
        public ulong BatchSize { get; set; } = 100;
    }
}
