/*
 * Full access point record returned by the get, delete-by-node-names and modify commands, and
 * extended by AccessPointWithTerritoriesDto. Id, name, type, endpoint and provider_endpoint are
 * Required.Always, so Newtonsoft rejects JSON that lacks them or holds null; all other members are
 * optional. Title and description are plain strings here, unlike the localized forms in
 * AccessPointWithLocalizationsDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NodaTime;
using Brivimex.AccessPoint;
using Brivimex.Data;
using Brivimex.Segment.Service.Storage.Node.Dto;
using Brivimex.Segment.Service.Storage.Operator.Dto;
using System;
using System.Collections.Generic;
using SJITF = System.Json.Serialization.ISO8601;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Dto
{
    public class AccessPointDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "type", Required = Required.Always)]
        public AccessPointType Type { get; set; }

        /// <summary>
        /// Not required; when absent it keeps default(DateTimeOffset), which is
        /// DateTimeOffset.MinValue with a zero offset.
        /// </summary>
        [JsonProperty(PropertyName = "registered_at")]
        [JsonConverter(typeof(SJITF.DateTimeOffsetWithMillisecondsConverter))]
        public DateTimeOffset RegisteredAt { get; set; }

        [JsonProperty(PropertyName = "registered_by")]
        public OperatorDigestDto RegisteredBy { get; set; }

        [JsonProperty(PropertyName = "endpoint", Required = Required.Always)]
        public EndpointSignature Endpoint { get; set; }

        [JsonProperty(PropertyName = "provider_endpoint", Required = Required.Always)]
        public EndpointSignature ProviderEndpoint { get; set; }

        [JsonProperty(PropertyName = "device_endpoint")]
        public EndpointSignature DeviceEndpoint { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// Defaults to true, so JSON without an enabled key yields an enabled access point.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Starts as an empty list, so a missing data member leaves an empty list rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public List<DataItem> Data { get; set; } = new List<DataItem>();

        /// <summary>
        /// Held as a raw JToken, so any JSON shape is accepted without a fixed type.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }

        [JsonProperty(PropertyName = "configuration")]
        public JObject Configuration { get; set; }

        [JsonProperty(PropertyName = "configuration_schema")]
        public JObject ConfigurationSchema { get; set; }

        [JsonProperty(PropertyName = "node")]
        public NodeDigestDto Node { get; set; }
    }
}
