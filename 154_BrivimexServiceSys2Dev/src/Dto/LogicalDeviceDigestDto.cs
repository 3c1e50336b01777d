/*
 * Device summary serialized in logical_devices_list responses; it has the same JSON field names,
 * types and required fields as LogicalDeviceDto, so values copy across field by field.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Service.Sys2Dev.Dto
{
    [Name("logical_device")]
    public class LogicalDeviceDigestDto
    {
        #region Properties
        /// <summary>
        /// JsonRequired makes Newtonsoft.Json reject input where name, type or endpoint is absent
        /// or null; every other field may be left out.
        /// </summary>
        [JsonProperty(PropertyName = "name"), JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "type"), JsonRequired]
        public LogicalDevice.LogicalDeviceType Type { get; set; }

        [JsonProperty(PropertyName = "endpoint"), JsonRequired]
        public EndpointSignature Endpoint { get; set; }

        [JsonProperty(PropertyName = "device_endpoint")]
        public EndpointSignature DeviceEndpoint { get; set; }

        [JsonProperty(PropertyName = "title")]
        public LocalizedString Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public LocalizedString Description { get; set; }

        /// <summary>
        /// A missing enabled or orphaned field deserializes as false, the bool default.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool IsEnabled { get; set; }

        [JsonProperty(PropertyName = "orphaned")]
        public bool IsOrphaned { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// Kept as a raw JToken so any JSON shape, object, array or scalar, passes through without
        /// a fixed schema.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public Newtonsoft.Json.Linq.JToken CorrelationData { get; set; }
        #endregion
    }
}
