/*
 * A compact copy of five header fields of a message (ID, Timestamp, Schema, Name, Sender), written
 * as JSON under lowercase keys. The payload and all other header fields are left out.
 */
using System;
using System.Json.Serialization;
using System.Json.Serialization.ISO8601;
using Newtonsoft.Json;

namespace Brivimex.Bus.Mqtt
{
    public class MqttMessageDigest
    {
        /// <summary>
        /// Every field is left null.
        /// </summary>
        public MqttMessageDigest()
        {
        }

        /// <summary>
        /// Reads message.Header directly, so a message whose Header is null throws a
        /// NullReferenceException here.
        /// </summary>
        public MqttMessageDigest(MqttMessage message)
        {
            ID          = message.Header.ID;
            Timestamp   = message.Header.Timestamp;
            Schema      = message.Header.Schema;
            Name        = message.Header.Name;
            Sender      = message.Header.Sender;
        }

        [JsonProperty(PropertyName = "id"       )] public String  ID          { get; set; }
        [JsonProperty(PropertyName = "timestamp"), JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))] public DateTimeOffset? Timestamp   { get; set; }
        [JsonProperty(PropertyName = "schema"   )] public String  Schema      { get; set; }
        [JsonProperty(PropertyName = "name"     )] public String  Name        { get; set; }
        [JsonProperty(PropertyName = "sender"   )] public String  Sender      { get; set; }
    }
}
