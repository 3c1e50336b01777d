/*
 * Input shape of one group when a set is added. The title is optional, but the fields list of
 * CustomFieldSetItemAddDto is required.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    public class CustomFieldSetGroupAddDto
    {
        [JsonProperty(PropertyName = "title")]
        public string? Title { get; set; }

        [JsonProperty(PropertyName = "fields")]
        [JsonRequired]
        public List<CustomFieldSetItemAddDto> Fields { get; set; } = null!;
    }
}
