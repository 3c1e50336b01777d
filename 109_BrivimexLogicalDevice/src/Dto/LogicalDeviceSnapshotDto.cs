using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.API;
using Brivimex.Data;
using Brivimex.LogicalDevice.States;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brivimex.LogicalDevice.Dto
{
    /// <summary>
    /// Logical device data snapshot.
    /// </summary>
    [Name("logical_device")]
    public class LogicalDeviceSnapshotDto
    {
        /// <summary>
        /// Name of device.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        /// <summary>
        /// Type of device.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public LogicalDeviceType Type { get; set; }

        /// <summary>
        /// Device endpoint.
        /// </summary>
        [JsonProperty(PropertyName = "endpoint")]
        [JsonRequired]
        public EndpointSignature Endpoint { get; set; }

        /// <summary>
        /// Device endpoint.
        /// </summary>
        [JsonProperty(PropertyName = "device_endpoint")]
        public EndpointSignature DeviceEndpoint { get; set; }

        /// <summary>
        /// Title.
        /// </summary>
        [JsonProperty(PropertyName = "title")]
        public LocalizedString Title { get; set; }

        /// <summary>
        /// Description.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public LocalizedString Description { get; set; }

        /// <summary>
        /// Categories.
        /// </summary>
        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// All data items.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public List<DataItem> Data { get; set; }

        /// <summary>
        /// Correlation data.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }
    }
}
