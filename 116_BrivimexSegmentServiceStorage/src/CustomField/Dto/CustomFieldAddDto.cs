/*
 * Carries the input for creating a custom field: a type and title that Newtonsoft.Json rejects
 * when missing or null, plus optional JSON parameters.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Brivimex.CustomField;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    public class CustomFieldAddDto {
        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public CustomFieldType Type { get; set; }

        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "parameters")]
        public JObject Parameters { get; set; }
    }
}
