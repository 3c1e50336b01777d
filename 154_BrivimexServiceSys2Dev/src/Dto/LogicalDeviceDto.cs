/*
 * Full device record returned by the get commands and carried by the registered, modified and
 * unregistered events, with name, type and endpoint required and all other fields optional.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Service.Sys2Dev.Dto
{
    [Name("logical_device")]
    public class LogicalDeviceDto
    {
        #region Properties
        /// <summary>
        /// JsonRequired makes Newtonsoft.Json throw when name, type or endpoint is missing or null
        /// while reading this record.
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
        /// Absent enabled or orphaned values read as false, so a sparse record looks disabled and
        /// not orphaned.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool IsEnabled { get; set; }

        [JsonProperty(PropertyName = "orphaned")]
        public bool IsOrphaned { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// Stored as an untyped JToken, matching the JSON that
        /// LogicalDevicesGetByCorrelationDataArguments.Create produces with ToJson.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public Newtonsoft.Json.Linq.JToken CorrelationData { get; set; }
        #endregion
    }
}
