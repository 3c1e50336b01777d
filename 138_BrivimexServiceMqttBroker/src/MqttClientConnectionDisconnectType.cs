using System.Runtime.Serialization;
using Brivimex.Service.MqttBroker.Resources;

namespace Brivimex.Service.MqttBroker
{
    /// <summary>
    /// MQTT client connection disconnection type
    /// </summary>
    public enum MqttClientConnectionDisconnectType
    {
        /// <summary>
        /// Not defined
        /// </summary>
        [TitleLocalized(typeof(MqttClientConnectionDisconnectTypeTitle))]        
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// Clean: A clean disconnect is initiated by client using DISCONNECT MQTT packet
        /// </summary>
        [TitleLocalized(typeof(MqttClientConnectionDisconnectTypeTitle))]
        [EnumMember(Value = "clean")]
        Clean = 1,

        /// <summary>
        /// Not Clean: The client connection has been lost, keep alive time-out expired, kicked (by broker moderator), ...
        /// </summary>
        [TitleLocalized(typeof(MqttClientConnectionDisconnectTypeTitle))]
        [EnumMember(Value = "not_clean")]
        NotClean = 2,

        /// <summary>
        /// Take Over: The client lost connection because another connection was estabilished for the same client
        /// </summary>
        [TitleLocalized(typeof(MqttClientConnectionDisconnectTypeTitle))]
        [EnumMember(Value = "takeover")]
        Takeover = 3,
    }
}
