/*
 * Holds the short JSON form of a dtr device. Name and signature are mandatory, while title,
 * description, categories and free-form correlation data are optional. Unlike DtrDto, it has no
 * configuration fields.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.API;

namespace Brivimex.Dtr.Dto
{
    [Name("dtr_digest")]
    public class DtrDigestDto
    {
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

        /// <summary>
        /// Starts at true, so a payload that omits "enabled" gives an enabled device.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; } = true;
    }
}
