/*
 * Holds the criteria of a device search, extends BaseFilter and maps to snake_case JSON keys.
 * Every criterion is optional: sets of text values, a three-state enabled flag, a registration
 * time interval, and sets of endpoint and device signatures.
 */
using Newtonsoft.Json;
using Brivimex.Filter;
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Device.Filters.Resources;
using Brivimex.Service.Hive;
using Brivimex.Device;

namespace Brivimex.Segment.Service.Storage.Device.Filters
{
    public class DeviceFilter: BaseFilter
    {
        /// <summary>
        /// Each set is a HashSet&lt;string&gt; with the default comparer, so duplicate JSON entries
        /// collapse and membership checks are case-sensitive.
        /// </summary>
        [JsonProperty("ids")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<string>? Ids { get; set; }

        [JsonProperty("models")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<string>? Models { get; set; }

        [JsonProperty("vendors")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<string>? Vendors { get; set; }

        [JsonProperty("serial_numbers")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<string>? SerialNumbers { get; set; }

        [JsonProperty("titles")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<string>? Titles { get; set; }

        [JsonProperty("categories")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<string>? Categories { get; set; }

        [JsonProperty("node_names")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<string>? NodeNames { get; set; }

        /// <summary>
        /// bool? gives three states: null or absent, true and false.
        /// </summary>
        [JsonProperty("enabled")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public bool? Enabled { get; set; }

        [JsonProperty("names")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<string>? Names { get; set; }

        [JsonProperty("descriptions")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<string>? Descriptions { get; set; }

        [JsonProperty("registered_at_interval")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public DateTimeOffsetInterval? RegisteredAtInterval { get; set; }

        /// <summary>
        /// Typed as non-nullable but initialized with null!, so it holds null until the JSON or a
        /// caller sets it.
        /// </summary>
        [JsonProperty("endpoints")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<EndpointSignature> Endpoints { get; set; } = null!;

        [JsonProperty("device_signatures")]
        [TitleLocalized(typeof(DeviceFilterTitle))]
        public HashSet<DeviceSignature>? DeviceSignatures { get; set; }
    }
}
