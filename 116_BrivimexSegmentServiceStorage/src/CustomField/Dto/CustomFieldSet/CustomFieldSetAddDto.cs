/*
 * Input for creating a field set from a required title and a required list of groups.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet {
    public class CustomFieldSetAddDto {
        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public string Title { get; set; }

        /// <summary>
        /// An empty list is accepted, since JsonRequired rejects only a missing or null value.
        /// </summary>
        [JsonProperty(PropertyName = "groups")]
        [JsonRequired]
        public List<CustomFieldSetGroupAddDto> Groups { get; set; }
    }
}
