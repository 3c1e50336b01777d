/*
 * Data shapes for event feeds and plain replies, read with Json.NET. The audit, access and
 * notification kinds all implement IRubezhEvent, so EventsResponse<T> can wrap a page of any one
 * of them together with a cursor. Properties marked Required.Always make deserialization throw
 * when their key is missing or null, while Default ones keep their type's default.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh.api
{
    public class AuditEvent : IRubezhEvent
    {
        [JsonProperty("uuid", Required = Required.Always)]
        public string Uuid { get; set; }

        [JsonProperty("reason", Required = Required.Default)]
        public string Reason { get; set; }

        [JsonProperty("object_type", Required = Required.Default)]
        public string ObjectType { get; set; }

        [JsonProperty("object_id", Required = Required.Default)]
        public string ObjectId { get; set; }

        [JsonProperty("object_name", Required = Required.Default)]
        public string ObjectName { get; set; }

        /// <summary>
        /// Bound to the JSON key tipe as written; a payload that uses type instead leaves this
        /// property null.
        /// </summary>
        [JsonProperty("tipe", Required = Required.Default)]
        public string Type { get; set; }

        [JsonProperty("timestamp", Required = Required.Always)]
        public long Timestamp { get; set; }
    }

    /// <summary>
    /// Unlike AuditEvent, type and reason are mandatory here, so an access record that lacks either
    /// one fails to parse.
    /// </summary>
    public class AccessEvent : IRubezhEvent
    {
        [JsonProperty("uuid", Required = Required.Always)]
        public string Uuid { get; set; }

        [JsonProperty("timestamp", Required = Required.Always)]
        public long Timestamp { get; set; }

        [JsonProperty("type", Required = Required.Always)]
        public string Type { get; set; }

        [JsonProperty("reason", Required = Required.Always)]
        public string Reason { get; set; }

        [JsonProperty("user_uuid", Required = Required.Default)]
        public string UserUuid { get; set; }

        [JsonProperty("user_name", Required = Required.Default)]
        public string UserName { get; set; }

        [JsonProperty("user_terra", Required = Required.Default)]
        public string UserTerra { get; set; }

        [JsonProperty("card_code", Required = Required.Default)]
        public string CardCode { get; set; }

        [JsonProperty("access_point_uuid", Required = Required.Default)]
        public string AccessPointUuid { get; set; }

        [JsonProperty("access_point_name", Required = Required.Default)]
        public string AccessPointName { get; set; }

        [JsonProperty("from", Required = Required.Default)]
        public string From { get; set; }

        [JsonProperty("to", Required = Required.Default)]
        public string To { get; set; }
    }


    public class NotificationEvent : IRubezhEvent
    {
        [JsonProperty("uuid", Required = Required.Always)]
        public string Uuid { get; set; }

        [JsonProperty("timestamp", Required = Required.Always)]
        public long Timestamp { get; set; }

        [JsonProperty("type", Required = Required.Always)]
        public string Type { get; set; }

        [JsonProperty("reason", Required = Required.Always)]
        public string Reason { get; set; }

        [JsonProperty("controller", Required = Required.Always)]
        public string Controller { get; set; }

        [JsonProperty("source_type", Required = Required.Default)]
        public string SourceType { get; set; }

        [JsonProperty("source", Required = Required.Default)]
        public string Source { get; set; }

        /// <summary>
        /// Nullable, so a missing code stays distinct from zero; when null it is dropped from
        /// serialized output rather than written as null.
        /// </summary>
        [JsonProperty("error_code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? ErrorCode { get; set; }
    }

    public class EventsResponse<T> where T : IRubezhEvent
    {
        /// <summary>
        /// Required even when the page has no events, so a reply without a cursor fails to parse.
        /// </summary>
        [JsonProperty("cursor", Required = Required.Always)]
        public string Cursor { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can enumerate Events without a null check; Json.NET
        /// adds the parsed items from the events array into this list.
        /// </summary>
        [JsonProperty("events", Required = Required.Always)]
        public ICollection<T> Events { get; set; } = new List<T>();
    }

    public class GeneralResponse
    {
        [JsonProperty("success", Required = Required.Always)]
        public bool Success { get; set; }

        /// <summary>
        /// Optional text, omitted from output when null.
        /// </summary>
        [JsonProperty("message", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Message { get; set; }
    }
}
