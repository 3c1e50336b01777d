using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Active access groups of one entity, together with the source that assigned them.
    /// </summary>
    public class ActiveAccessGroupsDto
    {
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id { get; set; }

        /// <summary>
        /// Required, so JSON that omits the key fails to deserialize; order comes from each entry's
        /// Order value.
        /// </summary>
        [JsonProperty(PropertyName = "access_groups")]
        [JsonRequired]
        public List<OrderedAccessGroupDto> AccessGroups { get; set; }

        [JsonProperty(PropertyName = "source")]
        [JsonRequired]
        public ActiveAccessGroupSource Source { get; set; }
    }
}
