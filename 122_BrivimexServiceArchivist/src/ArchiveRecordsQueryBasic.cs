/*
 * Shared filter and paging fields for archive get and delete requests, written to JSON under fixed
 * snake_case keys. Skip, Limit and Priority are plain nullable values, and every other filter is
 * an OptionalValue wrapper. ArchiveRecordsQueryBuilder fills these by assigning raw values, which
 * relies on a conversion from T to OptionalValue<T>. The class is abstract, so requests are built
 * through its subclasses.
 */
using System;
using Newtonsoft.Json;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service.Archivist
{
    public abstract class ArchiveRecordsQueryBasic
    {
        /// <summary>
        /// Number of records to pass over before returning; the builder sets it through WithOffset,
        /// so the JSON key and the builder method name differ.
        /// </summary>
        [JsonProperty(PropertyName = "skip")]
        public int? Skip
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "limit")]
        public int? Limit
        {
            get;
            set;
        }

        /// <summary>
        /// Filters by record number through the rid_greater_then key; that exact key spelling is
        /// what goes on the wire, so renaming it changes what readers receive.
        /// </summary>
        [JsonProperty(PropertyName = "rid_greater_then")]
        public OptionalValue<long> RidGreaterThen
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "topic")]
        public OptionalValue<string> Topic
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "is_retained")]
        public OptionalValue<bool> IsRetained
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "qos")]
        public OptionalValue<int> QOS
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "id")]
        public OptionalValue<string> ID
        {
            get;
            set;
        }

        /// <summary>
        /// Holds a DateTimeOffsetInterval whose start and end can each be null, since
        /// WithTimestampInterval passes them straight from its nullable arguments.
        /// </summary>
        [JsonProperty(PropertyName = "timestamp_interval")]
        public OptionalValue<DateTimeOffsetInterval> TimestampInterval
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "user")]
        public OptionalValue<string> User
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "ttl")]
        public OptionalValue<TimeSpan> Ttl
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the fields around it, this is a nullable enum rather than an OptionalValue, so
        /// WithPriority(null) stores null here.
        /// </summary>
        [JsonProperty(PropertyName = "priority")]
        public MqttMessagePriorityType? Priority
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "sender")]
        public OptionalValue<string> Sender
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "destination")]
        public OptionalValue<string> Destination
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "name")]
        public OptionalValue<string> Name
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "code")]
        public OptionalValue<uint> Code
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "result_state")]
        public OptionalValue<MqttResultState> ResultState
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "correlation_id")]
        public OptionalValue<string> CorrelationID
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "reply_to")]
        public OptionalValue<string> ReplyTo
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "locale")]
        public OptionalValue<string> Locale
        {
            get;
            set;
        }
    }
}
