/*
 * Group digest extended with digests of the territories it holds, as returned by
 * territories_add_to_groups.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using global::System.Collections.Generic;
    using Brivimex.Territory;
    using Newtonsoft.Json;

    public class TerritoryGroupWithChildrenDto : TerritoryGroupDigestDto
    {
        [JsonProperty(PropertyName = "territories")]
        public List<TerritoryDigestDto> Territories { get; set; }
    }
}
