/*
 * Declares the fields a mutation can carry, each wrapped in OptionalValue and mapped by
 * Newtonsoft.Json to a snake-case JSON key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.Scm.Dto
{
    public class MutationDto
    {
        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        /// <summary>
        /// Unlike Title, the wrapped type is nullable, so null is a value this field can hold.
        /// </summary>
        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string?> Description { get; set; }

        [JsonProperty(PropertyName = "startup")]
        public OptionalValue<ServiceStartupType> Startup { get; set; }

        [JsonProperty(PropertyName = "correlation_data")]
        public OptionalValue<JToken?> CorrelationData { get; set; }

        [JsonProperty(PropertyName = "configuration")]
        public OptionalValue<JObject?> Configuration { get; set; }
    }
}
