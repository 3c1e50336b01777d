/*
 * An MqttMessage together with its MQTT topic, retain flag and QoS level.
 */
using System;
using System.Json.Serialization;
using Newtonsoft.Json;

namespace Brivimex.Bus.Mqtt
{
    [Name("delivery")]
    public class MqttDelivery : MqttMessage
    {
        /// <summary>
        /// When the header has no TraceID, the message ID is used instead.
        /// </summary>
        [JsonIgnore    ] public String TraceID     => (Header.TraceID ?? Header.ID);

        [JsonProperty(PropertyName = "Topic",      Required = Required.Default        )] public String  Topic      { get; set; }
        /// <summary>
        /// With IgnoreAndPopulate, a missing "IsRetained" or "QOS" is read as false or 1, and those
        /// values are omitted on write. An instance created in code still starts with QOS 0.
        /// </summary>
        [JsonProperty(PropertyName = "IsRetained", Required = Required.Default        , DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate), System.ComponentModel.DefaultValue(false)] public Boolean IsRetained { get; set; }
        [JsonProperty(PropertyName = "QOS",        Required = Required.Default        , DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate), System.ComponentModel.DefaultValue(1    )] public Int32   QOS        { get; set; }
        [JsonIgnore                              ] public bool IsRetainedCleared { get; set; }
    }
}
