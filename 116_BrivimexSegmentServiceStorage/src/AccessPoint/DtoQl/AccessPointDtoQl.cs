/*
 * Access point item for access_points_query_ql responses, built on DtoQl<AccessPointDtoQl>. No
 * member is Required, and Endpoint, Type, DeviceEndpoint and Enabled are nullable, so any field
 * may be missing from an item.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.AccessPoint;
using Brivimex.Data;
using Brivimex.Segment.Service.Storage.DtoQl;
using Storage = Brivimex.Segment.Service.Storage.AccessPoint.Dto;

namespace Brivimex.Segment.Service.Storage.AccessPoint.DtoQl
{
    public class AccessPointDtoQl : DtoQl<AccessPointDtoQl>
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "endpoint")]
        public EndpointSignature? Endpoint { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "type")]
        public AccessPointType? Type { get; set; }

        [JsonProperty(PropertyName = "device_endpoint")]
        public EndpointSignature? DeviceEndpoint { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// Null rather than false when the enabled key is absent, unlike the true default in
        /// AccessPointDto.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Configuration is a string here, whereas AccessPointDto holds it as a JObject; the schema
        /// stays a JObject.
        /// </summary>
        [JsonProperty(PropertyName = "configuration")]
        public string Configuration { get; set; }

        [JsonProperty(PropertyName = "configuration_schema")]
        public JObject ConfigurationSchema { get; set; }

        [JsonProperty(PropertyName = "node")]
        public Node.Dto.NodeDigestDto Node { get; set; }

        /// <summary>
        /// Items use DataItemDtoQl rather than DataItem, and the list has no initializer, so it is
        /// null when data is absent.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public global::System.Collections.Generic.List<DataItemDtoQl> Data { get; set; }
    }
}
