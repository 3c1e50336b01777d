/*
 * A digest of a delivery: the base message digest fields plus the topic, written under the JSON
 * key "topic".
 */
using System;
using System.Json.Serialization;
using Newtonsoft.Json;

namespace Brivimex.Bus.Mqtt
{
    public class MqttDeliveryDigest : MqttMessageDigest
    {
        public MqttDeliveryDigest()
        {
        }

        public MqttDeliveryDigest(MqttDelivery delivery) : base(delivery)
        {
            Topic = delivery.Topic;
        }

        [JsonProperty(PropertyName = "topic")] public String  Topic      { get; set; }
    }
}
