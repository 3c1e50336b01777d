/*
 * Full JSON form of a stored node, as returned by the get, query, modify and unregister commands
 * and embedded in NodeRegisterDto. Nullable annotations are enabled here, so the properties marked
 * with ? are the optional ones. Id, NodeName, Type and Ip are declared Required.Always.
 */
using Brivimex.Hive;
using System;
using System.ComponentModel.DataAnnotations;
using System.Json.Serialization.ISO8601;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Segment.Service.Storage.Operator.Dto;

#nullable enable

namespace Brivimex.Segment.Service.Storage.Node.Dto
{
    public class NodeDto
    {
        /// <summary>
        /// With Required.Always, Newtonsoft.Json throws if this key is missing or null when
        /// reading, and refuses to write a null value; the same holds for NodeName, Type and Ip.
        /// </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "node_name", Required = Required.Always)]
        public string NodeName { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string? Description { get; set; }

        [JsonProperty(PropertyName = "model_name")]
        public string? ModelName { get; set; }

        [JsonProperty(PropertyName = "model_description")]
        public LocalizedString? ModelDescription { get; set; }

        [JsonProperty(PropertyName = "serial_number")]
        public string? SerialNumber { get; set; }

        [JsonProperty(PropertyName = "type", Required = Required.Always)]
        public NodeType Type { get; set; }

        [JsonProperty(PropertyName = "firmware_version")]
        public string? FirmwareVersion { get; set; }

        /// <summary>
        /// RegisteredAt and Manufactured both go through DateTimeOffsetWithMillisecondsConverter,
        /// so any change to date formatting there affects both.
        /// </summary>
        [JsonProperty(PropertyName = "registered_at")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset? RegisteredAt { get; set; }

        [JsonProperty(PropertyName = "registered_by")]
        public OperatorDigestDto? RegisteredBy { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet? Categories { get; set; }

        [JsonProperty(PropertyName = "manufactured")]
        [JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset? Manufactured { get; set; }

        /// <summary>
        /// Kept as a raw JToken, so any JSON value (object, array or scalar) passes through without
        /// a fixed schema.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken? CorrelationData { get; set; }

        /// <summary>
        /// Bound to the key "ip", whereas NodeModifyDto names its address value "address".
        /// </summary>
        [JsonProperty(PropertyName = "ip", Required = Required.Always)]
        public IPAddress Ip { get; set; }

        [JsonProperty(PropertyName = "model_url")]
        public string? ModelUrl { get; set; }

        [JsonProperty(PropertyName = "presentation_url")]
        public string? PresentationUrl { get; set; }
    }
}
