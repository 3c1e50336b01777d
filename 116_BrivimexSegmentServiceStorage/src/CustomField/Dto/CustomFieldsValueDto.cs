/*
 * Stored values of one field set: a required field_set_id and a field_values map from a string key
 * to any JSON token. The initializer gives instances built in code an empty, non-null map.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {

    public class CustomFieldsValueDto {

        [JsonProperty(PropertyName = "field_set_id")]
        [JsonRequired]
        public string FieldSetId { get; set; }

        [JsonProperty(PropertyName = "field_values")]
        [JsonRequired]
        public Dictionary<string, JToken> FieldValues { get; set; } = new Dictionary<string, JToken>();
    }
}
