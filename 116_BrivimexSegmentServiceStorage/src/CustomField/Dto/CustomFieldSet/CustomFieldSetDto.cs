/*
 * Read model of a field set. Id and Groups are get-only and fixed by the constructor, while Title
 * is assigned afterwards. Groups holds fully expanded items, each with its CustomFieldDto.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    public class CustomFieldSetDto
    {
        public CustomFieldSetDto(
            string id,
            IEnumerable<CustomFieldSetGroupDto> groups)
        {
            Id = id;
            // ToList copies the sequence, so later changes to the caller's collection do not reach
            // this object. A null sequence throws here.
            Groups = groups.ToList();
        }


        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; }

        [JsonProperty(PropertyName = "title")]
        [JsonRequired]
        public string Title { get; set; } = null!;

        [JsonProperty(PropertyName = "groups")]
        [JsonRequired]
        public List<CustomFieldSetGroupDto> Groups { get; }
    }
}
