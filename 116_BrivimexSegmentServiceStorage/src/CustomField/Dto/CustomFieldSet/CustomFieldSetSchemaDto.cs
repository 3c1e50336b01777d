/*
 * Set read model that also carries the set's field_set_schema as raw JSON. Id and Groups are fixed
 * by the constructor, while Title and FieldSetSchema are settable.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    /// <summary>
    /// The attribute routes all JSON reading and writing of this type through
    /// CustomFieldSetJsonConverter.
    /// </summary>
    [JsonConverter(typeof(CustomFieldSetJsonConverter))]
    public class CustomFieldSetSchemaDto
    {
        public CustomFieldSetSchemaDto(
            string id,
            IEnumerable<CustomFieldSetGroupDto> groups,
            JObject? schema)
        {
            Id = id;
            // Groups are copied into a new list. A null sequence throws before FieldSetSchema is
            // set.
            Groups = groups.ToList();
            FieldSetSchema = schema;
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

        [JsonProperty(PropertyName = "field_set_schema")]
        public JObject? FieldSetSchema { get; set; }
    }
}
