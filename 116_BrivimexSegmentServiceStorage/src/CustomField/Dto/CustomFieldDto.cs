/*
 * Full custom field for output: a required id, type and title, plus optional parameters and
 * parameters_schema, both held as raw JSON objects.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto {
    public class CustomFieldDto {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "type")]
        [JsonRequired]
        public NameLocalizedTitle Type { get; set; }

        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "parameters")]
        public JObject Parameters { get; set; }

        /// <summary>
        /// CustomFieldAddDto and CustomFieldModifyDto have no such property; they carry parameters
        /// alone.
        /// </summary>
        [JsonProperty(PropertyName = "parameters_schema")]
        public JObject ParametersSchema { get; set; }
    }
}
