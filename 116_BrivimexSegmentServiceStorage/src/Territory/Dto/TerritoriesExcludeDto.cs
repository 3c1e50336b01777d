/*
 * One entry of a territories_exclude_from_groups request: a group id plus the territory ids to
 * take out of it, both required in JSON.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using global::System.Collections.Generic;
    using Newtonsoft.Json;

    public class TerritoriesExcludeDto
    {
        [JsonProperty(PropertyName = "group_id", Required = Required.Always)]
        public string GroupId { get; set; }

        [JsonProperty(PropertyName = "territories_ids", Required = Required.Always)]
        public List<string> TerritoriesIds { get; set; } = new List<string>();
    }
}
