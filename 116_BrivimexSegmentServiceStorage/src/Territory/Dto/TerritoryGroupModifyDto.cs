/*
 * Partial update of a territory group, found by its required id; title, description and parent
 * group are each wrapped in OptionalValue.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using Newtonsoft.Json;

    public class TerritoryGroupModifyDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }

        [JsonProperty(PropertyName = "parent_group")]
        public OptionalValue<EntityID<string>> ParentGroup { get; set; }
    }
}
