/*
 * Describes an available field type by name and title, with an optional JSON parameters schema.
 * Unlike the field DTOs, it has no id.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    public class CustomFieldTypeDto {
        [JsonProperty(PropertyName = "name")]
        [JsonRequired]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "parameters_schema")]
        public JObject ParametersSchema { get; set; }
    }
}
