/*
 * Queue manager settings read from JSON. The queue directory defaults to "queues" and the state
 * update interval to five seconds.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Service.MqttQueue.Configuration {
    
    public class MqttQueueManagerConfiguration {

        [JsonProperty("queues_directory")]
        public string QueuesDirectory { get; set; } = "queues";

        [JsonProperty("queues_state_update_interval")]
        public TimeSpan QueuesStateUpdateInterval { get; set; } = TimeSpan.FromSeconds(5);
    }
}
