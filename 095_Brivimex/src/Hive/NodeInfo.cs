/*
 * Describes one node: its name, identity, type, categories, network address, model details,
 * manufacture time and version, as JSON fields.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Brivimex.Hive
{
    [Name("node")]
    public class NodeInfo
    {
        /// <summary>
        /// Name, type and address are JsonRequired, so deserializing JSON that lacks any of them
        /// throws.
        /// </summary>
        [JsonProperty(PropertyName = "name"), JsonRequired]
        public string Name { get; set; }

        /// <summary>
        /// Left as Guid.Empty when the JSON has no id.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public Guid ID { get; set; }

        [JsonProperty(PropertyName = "serial_number")]
        public string SerialNumber { get; set; }

        [JsonProperty(PropertyName = "type"), JsonRequired]
        public NodeType Type { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        /// <summary>
        /// Any JSON shape is kept here as-is.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }

        [JsonProperty(PropertyName = "address"), JsonRequired]
        public IPAddress Address { get; set; }

        [JsonProperty(PropertyName = "model_name")]
        public string ModelName { get; set; }

        [JsonProperty(PropertyName = "model_description")]
        public LocalizedString ModelDescription { get; set; }

        [JsonProperty(PropertyName = "model_url")]
        public string ModelUrl { get; set; }

        [JsonProperty(PropertyName = "presentation_url")]
        public string PresentationUrl { get; set; }

        /// <summary>
        /// Stays null when the JSON omits it.
        /// </summary>
        [JsonProperty(PropertyName = "manufactured")]
        public DateTimeOffset? Manufactured { get; set; }

        /// <summary>
        /// Defaults to 1.0 when the JSON gives no version.
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public Version Version { get; set; } = new Version(1, 0);
    }
}
