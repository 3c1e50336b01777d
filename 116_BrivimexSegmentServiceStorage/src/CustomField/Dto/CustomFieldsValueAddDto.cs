/*
 * Holds the values to add as a field_values map from a string key to any JSON token.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {

    public class CustomFieldsValueAddDto {

        [JsonProperty(PropertyName = "field_values")]
        [JsonRequired]
        public Dictionary<string, JToken> FieldValues { get; set; } = new Dictionary<string, JToken>();
    }
}
