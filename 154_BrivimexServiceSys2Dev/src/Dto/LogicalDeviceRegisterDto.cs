/*
 * Device record for registration with the same JSON fields and the same required trio as
 * LogicalDeviceDto, so a registered record maps onto it field by field.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Service.Sys2Dev.Dto
{
    [Name("logical_device")]
    public class LogicalDeviceRegisterDto
    {
        #region Properties
        /// <summary>
        /// Newtonsoft.Json rejects a record missing name, type or endpoint because of JsonRequired.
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
        /// Omitted enabled or orphaned values become false on deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool IsEnabled { get; set; }

        [JsonProperty(PropertyName = "orphaned")]
        public bool IsOrphaned { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// Any JSON value is accepted as correlation data, since it is held as a JToken.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public Newtonsoft.Json.Linq.JToken CorrelationData { get; set; }
        #endregion
    }
}
