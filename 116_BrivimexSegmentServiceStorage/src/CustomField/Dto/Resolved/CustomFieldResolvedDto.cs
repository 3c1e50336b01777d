/*
 * Full custom field in resolved form: a required id, a CustomFieldType type and a LocalizedString
 * title, plus optional raw JSON parameters and schema. CustomFieldDto holds the same data with a
 * NameLocalizedTitle type and a string title.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Brivimex.CustomField;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.Resolved {
    public class CustomFieldResolvedDto {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public CustomFieldType Type { get; set; }

        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public LocalizedString Title { get; set; }

        [JsonProperty(PropertyName = "parameters")]
        public JObject Parameters { get; set; }

        [JsonProperty(PropertyName = "parameters_schema")]
        public JObject ParametersSchema { get; set; }
    }
}
