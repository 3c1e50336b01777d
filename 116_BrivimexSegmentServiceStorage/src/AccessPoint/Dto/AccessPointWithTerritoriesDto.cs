/*
 * AccessPointDto plus an optional list of territory digests; it is the item type of the
 * access_points_get_by_territories_ids response.
 */
namespace Brivimex.Segment.Service.Storage.AccessPoint.Dto
{
    using Newtonsoft.Json;
    using Brivimex.Territory;
    using global::System.Collections.Generic;

    public class AccessPointWithTerritoriesDto : AccessPointDto
    {
        [JsonProperty(PropertyName = "territories")]
        public List<TerritoryDigestDto> Territories { get; set; }
    }
}
