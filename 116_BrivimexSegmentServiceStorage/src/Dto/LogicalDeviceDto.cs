/*
 * JSON shape of a logical device: common device fields, its own endpoint, categories, correlation
 * data kept as a raw JToken, a node digest and its data items.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Data;
using Brivimex.Segment.Service.Storage.Node.Dto;

namespace Brivimex.Segment.Service.Storage.Dto
{
    /// <summary>
    /// Id, name, type and endpoint use Required.Always, so Newtonsoft.Json throws when any of them
    /// is missing or null; the rest may be omitted.
    /// </summary>
    public class LogicalDeviceDto
    {
        // Common device properties
        [JsonProperty("id", Required = Required.Always)]
        public string? Id { get; set; }

        [JsonProperty("name", Required = Required.Always)]
        public string? Name { get; set; }

        [JsonProperty("type", Required = Required.Always)]
        public EntityNameTitle? Type { get; set; }

        [JsonProperty("title")]
        public LocalizedString? Title { get; set; }

        [JsonProperty("description")]
        public LocalizedString? Description { get; set; }

        [JsonProperty("device_endpoint")]
        public EndpointSignature? DeviceEndpoint { get; set; }

        // Logical Device properties
        [JsonProperty("endpoint", Required = Required.Always)]
        public EndpointSignature? Endpoint { get; set; }

        [JsonProperty("categories")]
        public LocalizedCategoriesSet? Categories { get; set; }

        /// <summary>
        /// A plain bool, so an absent orphaned key leaves it false.
        /// </summary>
        [JsonProperty("orphaned")]
        public bool IsOrphaned { get; set; }

        [JsonProperty("correlation_data")]
        public JToken? CorrelationData { get; set; }

        [JsonProperty("node")]
        public NodeDigestDto? Node { get; set; } = null!;

        /// <summary>
        /// Starts as an empty list, so an absent data key yields no items rather than null.
        /// </summary>
        [JsonProperty("data")]
        public List<DataItem> Data { get; set; } = new List<DataItem>();
    }
}
