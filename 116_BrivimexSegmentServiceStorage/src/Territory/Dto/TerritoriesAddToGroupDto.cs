/*
 * One group assignment inside a territories_add_to_groups request: the id list inherited from
 * EntityIDs plus the target group.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using global::System.Collections.Generic;
    using Newtonsoft.Json;

    public class TerritoriesAddToGroupDto : EntityIDs<string>
    {
        public TerritoriesAddToGroupDto()
        {
        }

        public TerritoriesAddToGroupDto(string id)
            : base(id)
        {
        }

        public TerritoriesAddToGroupDto(IEnumerable<string> ids)
            : base(ids)
        {
        }

        public TerritoriesAddToGroupDto(IEnumerable<string> ids, string groupId)
            : base(ids)
        {
            GroupId = groupId;
        }

        /// <summary>
        /// Required.Always makes Json.NET reject entries whose group_id is missing or null.
        /// </summary>
        [JsonProperty(PropertyName = "group_id", Required = Required.Always)]
        public string GroupId { get; set; }
    }
}
