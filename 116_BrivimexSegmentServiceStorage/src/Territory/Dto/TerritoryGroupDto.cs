/*
 * Full territory group as read back: id, title and description, with the parent group given as a
 * digest instead of a bare id.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using Newtonsoft.Json;

    public class TerritoryGroupDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title", Required = Required.Always)]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "parent_group")]
        public TerritoryGroupDigestDto ParentGroup { get; set; }
    }
}
