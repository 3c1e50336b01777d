/*
 * Logical device shape for QL queries, derived from DtoQl with itself as the type argument; every
 * property has an explicit JSON name, and nullable types let a property stay null instead of
 * holding a default.
 */
using Newtonsoft.Json;
using Brivimex.LogicalDevice;

using Brivimex.Segment.Service.Storage.Device.Dto;
using Brivimex.Segment.Service.Storage.DtoQl;
using Brivimex.Segment.Service.Storage.LogicalDevice.Dto;
using Brivimex.Segment.Service.Storage.LogicalDevice.Filters;
using Brivimex.Segment.Service.Storage.Node.Dto;
using Brivimex.UISchema.Attributes;
using System;
using System.Collections.Generic;
using Title = System.TitleLocalizedAttribute;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.DtoQl
{
    public class LogicalDeviceDtoQl : DtoQl<LogicalDeviceDtoQl>
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        [JsonProperty(PropertyName = "orphaned")]
        public bool? Orphaned { get; set; }

        /// <summary>
        /// Type is an EntityNameTitle here, not the LogicalDeviceType enum used by the digest.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public EntityNameTitle Type { get; set; }

        [JsonProperty(PropertyName = "node")]
        public NodeDigestDto Node { get; set; }

        /// <summary>
        /// EndpointSignature is non-nullable in the digest DTO but nullable here for both
        /// device_endpoint and endpoint, so either one may be null.
        /// </summary>
        [JsonProperty(PropertyName = "device_endpoint")]
        public EndpointSignature? DeviceEndpoint { get; set; }

        [JsonProperty(PropertyName = "endpoint")]
        public EndpointSignature? Endpoint { get; set; }

        [JsonProperty(PropertyName = "data")]
        public List<DataItemDtoQl> Data { get; set; }
    }
}
