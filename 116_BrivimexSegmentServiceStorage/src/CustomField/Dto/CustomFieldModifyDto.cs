/*
 * Input for changing a field found by its required id. Title and parameters are wrapped in
 * OptionalValue and are not required, and the type cannot be given.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    public class CustomFieldModifyDto {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        [JsonProperty(PropertyName = "parameters")]
        public OptionalValue<JObject> Parameters { get; set; }
    }
}
