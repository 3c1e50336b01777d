/*
 * Has the same shape as CustomFieldAddDto: a required type and title, and optional JSON
 * parameters. The two classes are separate types, so changing one leaves the other as it is.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Brivimex.CustomField;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    public class CustomFieldValidateDto {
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
