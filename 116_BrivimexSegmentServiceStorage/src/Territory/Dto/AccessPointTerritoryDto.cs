namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using AccessPoint.Dto;
    using Brivimex.AccessControl;
    using Newtonsoft.Json;
    using Brivimex.Territory;

    /// <summary>
    /// Link record that names territories and the access point by string identifier only, not by
    /// digest.
    /// </summary>
    public class AccessPointTerritoriesType
    {
        /// <summary>
        ///     Identifier of territory where access point leads to.
        /// </summary>
        [JsonProperty(PropertyName = "final_territory_id")]
        public string FinalTerritoryId { get; set; }

        /// <summary>
        ///     Access point identifier.
        /// </summary>
        [JsonProperty(PropertyName = "access_point_id")]
        public string AccessPointId { get; set; }

        /// <summary>
        ///     Direction from starting territory to final territory.
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public Direction Direction { get; set; }

        /// <summary>
        ///     Identifier of territory where access point starts from.
        /// </summary>
        [JsonProperty(PropertyName = "start_territory_id")]
        public string StartTerritoryId { get; set; }
    }

    /// <summary>
    /// Link record with digests on both ends; all four members are required, so deserializing JSON
    /// that lacks any of them throws.
    /// </summary>
    public class AccessPointTerritoryDto
    {
        [JsonProperty(PropertyName = "access_point")]
        [JsonRequired]
        public AccessPointDigestDto AccessPoint { get; set; }

        [JsonProperty(PropertyName = "start_territory")]
        [JsonRequired]
        public TerritoryDigestDto StartTerritory { get; set; }

        [JsonProperty(PropertyName = "final_territory")]
        [JsonRequired]
        public TerritoryDigestDto FinalTerritory { get; set; }

        [JsonProperty(PropertyName = "direction")]
        [JsonRequired]
        public int Direction { get; set; }
    }
}
