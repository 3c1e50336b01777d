/*
 * Holds the settings for an MQTT client connection: credentials, the broker's TCP endpoint, QoS,
 * timing, pending-message limits and request timeouts. When read with Newtonsoft.Json, each
 * property except the endpoint Address is optional and keeps its initializer if its JSON key is
 * absent.
 */
using System;
using MQTTnet.Protocol;
using MQTTnet.Server;
using Newtonsoft.Json;

namespace Brivimex.Bus.Mqtt
{
    public class MqttConnectionConfiguration
    {
        [JsonProperty(PropertyName = "Login",     Required = Required.Default)] public String Login    { get; set; }
        [JsonProperty(PropertyName = "Password",  Required = Required.Default)] public String Password { get; set; }

        /// <summary>
        /// The TcpServer object may be left out entirely, and then this initializer supplies
        /// Address "localhost", Port 1883 and TLS off.
        /// </summary>
        [JsonProperty(PropertyName = "TcpServer", Required = Required.Default)]
        public TcpServerConfiguration TcpServer { get; set; } = new TcpServerConfiguration();

        public class TcpServerConfiguration
        {
            /// <summary>
            /// JsonRequired makes deserialization fail when a TcpServer object is present but has
            /// no non-null "Address", even though an initializer exists.
            /// </summary>
            [JsonProperty(PropertyName = "Address"                                 ), JsonRequired] public String  Address    { get; set; } = "localhost";
            [JsonProperty(PropertyName = "Port",       Required = Required.Default     )] public Int32 Port       { get; set; } = 1883;
            /// <summary>
            /// The default is 1024 * 256 = 262144 bytes.
            /// </summary>
            [JsonProperty(PropertyName = "BufferSize", Required = Required.Default     )] public Int32 BufferSize { get; set; } = 1024 * 256;

            /// <summary>
            /// The JSON key here is lowercase "tls", unlike the keys of its sibling properties, and
            /// the default is false.
            /// </summary>
            [JsonProperty(PropertyName = "tls",        Required = Required.Default     )] public Boolean Tls { get; set; }
        }

        [JsonProperty(PropertyName = "DefaultQOS",                    Required = Required.Default)] public MqttQualityOfServiceLevel DefaultQOS                   { get; set; } = MqttQualityOfServiceLevel.AtLeastOnce;
        /// <summary>
        /// Newtonsoft.Json reads a TimeSpan from a string such as "00:00:10", which matches this
        /// 10-second default.
        /// </summary>
        [JsonProperty(PropertyName = "CommunicationTimeout",          Required = Required.Default)] public TimeSpan                  CommunicationTimeout         { get; set; } = TimeSpan.FromSeconds(10);
        [JsonProperty(PropertyName = "KeepAlivePeriod",               Required = Required.Default)] public TimeSpan                  KeepAlivePeriod              { get; set; } = TimeSpan.FromSeconds(15);
        [JsonProperty(PropertyName = "AutoReconnectDelay",            Required = Required.Default)] public TimeSpan                  AutoReconnectDelay           { get; set; } = TimeSpan.FromSeconds(5 );
        [JsonProperty(PropertyName = "ConnectionCheckInterval",       Required = Required.Default)] public TimeSpan                  ConnectionCheckInterval      { get; set; } = TimeSpan.FromSeconds(3 );

        /// <summary>
        /// The Int32.MaxValue default sets no practical cap. PendingMessagesOverflowStrategy below
        /// says what is dropped once the cap is reached, by default the oldest queued message.
        /// </summary>
        [JsonProperty(PropertyName = "MaxPendingMessages",            Required = Required.Default)] public Int32                     MaxPendingMessages           { get; set; } = Int32.MaxValue;
        [JsonProperty(PropertyName = "PendingMessagesOverflowStrategy",Required = Required.Default)] public MqttPendingMessagesOverflowStrategy PendingMessagesOverflowStrategy { get; set; } = MqttPendingMessagesOverflowStrategy.DropOldestQueuedMessage  ;

        [JsonProperty(PropertyName = "DefaultRequestTimeout",                  Required = Required.Default)] public TimeSpan DefaultRequestTimeout                 { get; set; } = TimeSpan.FromSeconds(3);
        /// <summary>
        /// Unlike the other keys, this JSON key is snake_case, and the default is 5 milliseconds.
        /// </summary>
        [JsonProperty(PropertyName = "publish_quota_exceeded_retry_timeout",   Required = Required.Default)] public TimeSpan PublishQuotaExceededRetryTimeout     { get; set; } = TimeSpan.FromMilliseconds(5);

        /// <summary>
        /// Each read builds a new instance, so a caller can change it without affecting others, and
        /// its values equal the plain defaults.
        /// </summary>
        public static MqttConnectionConfiguration Localhost => new MqttConnectionConfiguration 
        {
            TcpServer = new TcpServerConfiguration
            {
                Address = "localhost"
            }
        };
    }
}
