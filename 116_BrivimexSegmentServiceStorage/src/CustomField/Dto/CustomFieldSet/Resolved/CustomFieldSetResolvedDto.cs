/*
 * Resolved set with an Id and a read-only list of groups fixed at construction, plus a settable
 * Title. The attached converter decides which of these reach JSON.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet.Resolved
{
    /// <summary>
    /// All serialization of this type goes through CustomFieldSetResolvedJsonConverter, which
    /// handles only id and groups.
    /// </summary>
    [JsonConverter(typeof(CustomFieldSetResolvedJsonConverter))]
    public class CustomFieldSetResolvedDto
    {
        public CustomFieldSetResolvedDto(string id,
            IEnumerable<CustomFieldSetGroupResolvedDto> groups)
        {
            Id = id;
            // The groups are copied with ToList and exposed as IReadOnlyList, so callers cannot
            // add or remove groups through this property.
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
        public IReadOnlyList<CustomFieldSetGroupResolvedDto> Groups { get; }
    }
}
