/*
 * Holds a queue's two optional quotas and its topic subscriptions; the subscription list starts
 * empty, not null, when JSON leaves it out.
 */
using System.Collections.Generic;

using Newtonsoft.Json;


namespace Brivimex.Service.MqttQueue {

    public class MqttQueueConfiguration {

        [JsonProperty(PropertyName = "length_quota")]
        public ulong? LengthQuota { get; set; }

        [JsonProperty(PropertyName = "size_quota")]
        public ulong? SizeQuota { get; set; }

        [JsonProperty(PropertyName = "subscriptions")]
        public List<MqttQueueSubscription> Subscriptions { get; set; } = new List<MqttQueueSubscription>();
    }
}
