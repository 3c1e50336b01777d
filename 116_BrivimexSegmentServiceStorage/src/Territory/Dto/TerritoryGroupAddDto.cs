/*
 * Request to create a territory group: a required title, an optional description and an optional
 * parent group referenced by id.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using Newtonsoft.Json;

    public class TerritoryGroupAddDto
    {
        [JsonProperty(PropertyName = "title", Required = Required.Always)]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "parent_group")]
        public EntityID<string> ParentGroup { get; set; }
    }
}
