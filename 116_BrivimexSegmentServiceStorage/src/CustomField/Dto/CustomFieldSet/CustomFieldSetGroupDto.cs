/*
 * Read shape of one group. It has an optional title and a required list of items, each carrying
 * its full field.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    public class CustomFieldSetGroupDto
    {
        [JsonProperty(PropertyName = "title")]
        public string? Title { get; set; }

        [JsonProperty(PropertyName = "fields")]
        [JsonRequired]
        public List<CustomFieldSetItemDto> Fields { get; set; } = null!;
    }
}
