/*
 * Holds the criteria, bound to snake_case JSON keys, that a caller can send to select logical
 * devices. Each criterion is a nullable set or a nullable flag, so a key left out of the JSON
 * stays null rather than becoming an empty set. All of them take their display titles from the
 * LogicalDeviceFilterTitle resource type.
 */
using System.Collections.Generic;
using Brivimex.Filter;
using Brivimex.LogicalDevice;
using Brivimex.Segment.Service.Storage.LogicalDevice.Filters.Resources;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Filters
{
    public class LogicalDeviceFilter : BaseFilter
    {
        /// <summary>
        /// Because this is a HashSet, duplicate ids in the incoming JSON array collapse to one
        /// entry, and the other set-valued criteria behave the same way.
        /// </summary>
        [JsonProperty(PropertyName = "ids")]
        [TitleLocalized(typeof(LogicalDeviceFilterTitle))]
        public HashSet<string> Ids { get; set; }

        [JsonProperty(PropertyName = "names")]
        [TitleLocalized(typeof(LogicalDeviceFilterTitle))]
        public HashSet<string> Names { get; set; }

        [JsonProperty(PropertyName = "titles")]
        [TitleLocalized(typeof(LogicalDeviceFilterTitle))]
        public HashSet<string> Titles { get; set; }

        [JsonProperty(PropertyName = "descriptions")]
        [TitleLocalized(typeof(LogicalDeviceFilterTitle))]
        public HashSet<string> Descriptions { get; set; }

        [JsonProperty(PropertyName = "categories")]
        [TitleLocalized(typeof(LogicalDeviceFilterTitle))]
        public HashSet<string> Categories { get; set; }

        /// <summary>
        /// Nullable, so it has three states: null when the key is absent, or an explicit true or
        /// false.
        /// </summary>
        [JsonProperty(PropertyName = "not_orphaned")]
        [TitleLocalized(typeof(LogicalDeviceFilterTitle))]
        public bool? NotOrphaned { get; set; }

        [JsonProperty(PropertyName = "types")]
        [TitleLocalized(typeof(LogicalDeviceFilterTitle))]
        public HashSet<LogicalDeviceType> Types { get; set; }

        [JsonProperty(PropertyName = "node_names")]
        [TitleLocalized(typeof(LogicalDeviceFilterTitle))]
        public HashSet<string> NodeNames { get; set; }

        /// <summary>
        /// Kept apart from Endpoints below: both hold EndpointSignature values but bind to
        /// different JSON keys.
        /// </summary>
        [JsonProperty(PropertyName = "device_endpoints")]
        [TitleLocalized(typeof(LogicalDeviceFilterTitle))]
        public HashSet<EndpointSignature> DeviceEndpoints { get; set; }

        [JsonProperty(PropertyName = "endpoints")]
        [TitleLocalized(typeof(LogicalDeviceFilterTitle))]
        public HashSet<EndpointSignature> Endpoints { get; set; }
    }
}
