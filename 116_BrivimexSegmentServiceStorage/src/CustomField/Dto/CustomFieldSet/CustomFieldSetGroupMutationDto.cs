/*
 * Group shape for set modification. Its title is an OptionalValue rather than a nullable string,
 * and its fields use CustomFieldSetItemMutationDto.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    public class CustomFieldSetGroupMutationDto
    {
        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        [JsonProperty(PropertyName = "fields")]
        [JsonRequired]
        public List<CustomFieldSetItemMutationDto> Fields { get; set; } = null!;
    }
}
