/*
 * Access point shape carried by the registered, unregistered and modified events. It repeats
 * AccessPointDto's members with the same JSON keys and Required.Always rules, but title and
 * description are LocalizedString, and configuration, configuration_schema and node are absent.
 */
namespace Brivimex.Segment.Service.Storage.AccessPoint.Dto
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Brivimex.AccessPoint;
    using Brivimex.Data;
    using Brivimex.Segment.Service.Storage.Node.Dto;
    using Brivimex.Segment.Service.Storage.Operator.Dto;
    using System;
    using global::System.Collections.Generic;
    using SJITF = global::System.Json.Serialization.ISO8601;

    public class AccessPointWithLocalizationsDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "type", Required = Required.Always)]
        public AccessPointType Type { get; set; }

        /// <summary>
        /// Optional; when missing it keeps default(DateTimeOffset), that is
        /// DateTimeOffset.MinValue.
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
        public LocalizedString Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public LocalizedString Description { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// Defaults to true when the enabled key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Unlike AccessPointDto.Data this has no initializer, so a missing data key leaves it
        /// null; readers must check for null before iterating.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public List<DataItem> Data { get; set; }

        /// <summary>
        /// Raw JToken with no fixed structure.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }
    }
}
