/*
 * Tuning for a node connection: timeouts, keep-alive, reconnect pacing, a cap on queued messages
 * with its overflow policy, and the log level. None of the keys is required, so any key left out
 * of the JSON keeps the default set here.
 */
using Brivimex.Bus.Mqtt.Logging;
using Microsoft.Extensions.Logging;
using MQTTnet.Server;
using System;

using Newtonsoft.Json;

namespace Brivimex.Service.Hive.Configuration
{
    public class NodeConnectionConfiguration
    {
        [JsonProperty("communication_timeout")]
        public TimeSpan CommunicationTimeout
        {
            get;
            set;
        } = TimeSpan.FromSeconds(10f);

        [JsonProperty("keepalive_period")]
        public TimeSpan KeepAlivePeriod
        {
            get;
            set;
        } = TimeSpan.FromSeconds(15f);

        [JsonProperty("auto_reconnect_delay")]
        public TimeSpan AutoReconnectDelay
        {
            get;
            set;
        } = TimeSpan.FromSeconds(5f);

        [JsonProperty("connection_check_interval")]
        public TimeSpan ConnectionCheckInterval
        {
            get;
            set;
        } = TimeSpan.FromSeconds(1f);

        /// <summary>
        /// The default of int.MaxValue puts no practical limit on the queue until a smaller number
        /// is configured.
        /// </summary>
        [JsonProperty("pending_messages_max")]
        public int PendingMessagesMax
        {
            get;
            set;
        } = int.MaxValue;

        /// <summary>
        /// This strategy comes from MQTTnet and takes effect only once the PendingMessagesMax cap
        /// is reached.
        /// </summary>
        [JsonProperty("pending_messages_overflow_strategy")]
        public MqttPendingMessagesOverflowStrategy PendingMessagesOverflowStrategy
        {
            get;
            set;
        } = MqttPendingMessagesOverflowStrategy.DropNewMessage;

        /// <summary>
        /// The level is read and written through LogLevelJsonConverter instead of the serializer's
        /// default enum handling.
        /// </summary>
        [JsonProperty("connection_log_level")]
        [JsonConverter(typeof(LogLevelJsonConverter))]
        public LogLevel ConnectionLogLevel
        {
            get;
            set;
        } = LogLevel.Debug;
    }
}
