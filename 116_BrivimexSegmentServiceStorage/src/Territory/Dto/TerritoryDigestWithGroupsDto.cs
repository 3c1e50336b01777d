/*
 * Territory digest extended with the digests of the groups that contain the territory.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using global::System.Collections.Generic;
    using Brivimex.Territory;
    using Newtonsoft.Json;

    public class TerritoryDigestWithGroupsDto : TerritoryDigestDto
    {
        [JsonProperty(PropertyName = "parent_groups")]
        public List<TerritoryGroupDigestDto> ParentGroups { get; set; }
    }
}
