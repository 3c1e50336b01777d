/*
 * Holds the full JSON form of a dtr device: the same fields as DtrDigestDto, plus configuration
 * and configuration_schema objects kept as untyped JObject trees.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.API;

namespace Brivimex.Dtr.Dto
{
    [Name("dtr")]
    public class DtrDto
    {
        /// <summary>
        /// JsonRequired makes Newtonsoft.Json deserialization throw when "name" is missing or null,
        /// and "signature" below follows the same rule.
        /// </summary>
        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "signature")]
        [JsonRequired]
        public DeviceSignature Signature { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }

        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }

        [JsonProperty(PropertyName = "configuration")]
        public JObject Configuration { get; set; }

        [JsonProperty(PropertyName = "configuration_schema")]
        public JObject ConfigurationSchema { get; set; }

        /// <summary>
        /// Defaults to true, so a payload without "enabled" deserializes as enabled.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; } = true;
    }
}
