/*
 * The header of an MqttMessage, covering identity and timing, routing, result status,
 * request-reply correlation, locale and tracing. Every field is a nullable or reference type, so
 * absent JSON properties stay null. The request and response flags of MqttMessage are derived from
 * ID, ReplyTo, ProgressTo and CorrelationID.
 */
using System;
using System.Collections.Generic;
using System.Json.Serialization;
using System.Json.Serialization.ISO8601;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Bus.Mqtt
{
    public class MqttMessageHeader
    {
        [JsonProperty(PropertyName = "ID"           )] public String          ID              { get; set; }

        /// <summary>
        /// Uses DateTimeOffsetWithMillisecondsConverter, the same converter that the digest applies
        /// to its timestamp.
        /// </summary>
        [JsonProperty(PropertyName = "Timestamp"    ), JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))] public DateTimeOffset? Timestamp {get; set;}
        [JsonProperty(PropertyName = "User"         )] public String          User            { get; set; }
        [JsonProperty(PropertyName = "Ttl"          )] public TimeSpan?       Ttl             { get; set; }
        [JsonProperty(PropertyName = "Priority"     )] public MqttMessagePriorityType? Priority { get; set; }

        [JsonProperty(PropertyName = "Sender"       )] public String          Sender          { get; set; }
        [JsonProperty(PropertyName = "Destination"  )] public String          Destination     { get; set; }
        [JsonProperty(PropertyName = "Name"         )] public String          Name            { get; set; }
        [JsonProperty(PropertyName = "Schema"       )] public String          Schema          { get; set; }

        [JsonProperty(PropertyName = "Code"         )] public UInt64?        Code            { get; set; }
        [JsonProperty(PropertyName = "ResultState"  )] public MqttResultState? ResultState     { get; set; }

        /// <summary>
        /// The builder puts the answered request's ID here, and it places its reply and progress
        /// topics in ReplyTo and ProgressTo.
        /// </summary>
        [JsonProperty(PropertyName = "CorrelationID")] public String          CorrelationID   { get; set; }
        [JsonProperty(PropertyName = "ReplyTo"      )] public String          ReplyTo         { get; set; }
        [JsonProperty(PropertyName = "ProgressTo"   )] public String          ProgressTo      { get; set; }

        [JsonProperty(PropertyName = "Locale"       )] public string        Locale          { get; set; }

        [JsonProperty(PropertyName = "TraceID"      )] public string        TraceID         { get; set; }
        [JsonProperty(PropertyName = "Scope"        ), JsonConverter(typeof(ByteArrayAsHexJsonConverter))] public Byte[] Scope { get; set; }

        /// <summary>
        /// When reading, Newtonsoft.Json collects every JSON property that no member above matches
        /// into this dictionary, and it writes them back when serializing, so unknown header fields
        /// survive a round trip.
        /// </summary>
        [JsonExtensionData]                                                 public Dictionary<String, JToken> ExtensionData { get; set; }
    }
}
