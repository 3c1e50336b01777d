/*
 * Resolved form of a group. The title is a LocalizedString instead of plain text, and the fields
 * hold resolved items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet.Resolved
{
    public class CustomFieldSetGroupResolvedDto
    {
        [JsonProperty(PropertyName = "title")]
        public LocalizedString? Title { get; set; }


        [JsonProperty(PropertyName = "fields")]
        [JsonRequired]
        public List<CustomFieldSetItemResolvedDto> Fields { get; set; }
    }
}
