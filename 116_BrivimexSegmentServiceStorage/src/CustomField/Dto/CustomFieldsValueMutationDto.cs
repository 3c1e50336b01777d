/*
 * Changes to field values, where each entry wraps its JSON token in OptionalValue, unlike the
 * plain tokens in CustomFieldsValueAddDto.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    public class CustomFieldsValueMutationDto {

        [JsonProperty(PropertyName = "field_values")]
        [JsonRequired]
        public Dictionary<string, OptionalValue<JToken>> FieldValues { get; set; } = new Dictionary<string, OptionalValue<JToken>>();
    }
}
