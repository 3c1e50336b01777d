/*
 * Query-layer shapes for territories, each class deriving from DtoQl closed over itself.
 * TerritoryDtoQl mirrors TerritoryDto but uses Guid? for linked ids, int? and enum types where the
 * Dto uses strings, nullable value fields, and nested DtoQl objects for access points, parent
 * groups and owners. AccessPointTerritoryDtoQl links a territory to an access point with a
 * direction, and BaseTerritoryAttributesDtoQl holds the access settings.
 */
namespace Brivimex.Segment.Service.Storage.Territory.DtoQl
{
    using System;
    using global::System.Collections.Generic;
    using AccessPoint.DtoQl;
    using Brivimex.AccessControl.Rules;
    using Common.Enums;
    using Newtonsoft.Json;
    using Segment.Service.Storage.DtoQl;
    using Subject.DtoQl;
    using Brivimex.Territory;

    public class AccessPointTerritoryDtoQl : DtoQl<AccessPointTerritoryDtoQl>
    {
        [JsonProperty(PropertyName = "direction")]
        public int Direction { get; set; }

        /// <summary>
        /// Linked ids are Guid? here, while the Dto layer uses strings, and each may be absent.
        /// </summary>
        [JsonProperty(PropertyName = "start_territory_id")]
        public Guid? StartTerritoryId { get; set; }

        [JsonProperty(PropertyName = "final_territory_id")]
        public Guid? FinalTerritoryId { get; set; }

        [JsonProperty(PropertyName = "access_point_id")]
        public Guid? AccessPointId { get; set; }

        [JsonProperty(PropertyName = "access_point")]
        public AccessPointDtoQl AccessPoint { get; set; }
    }

    /// <summary>
    /// Every field is nullable, so a query object can leave any attribute unset.
    /// </summary>
    public class BaseTerritoryAttributesDtoQl : DtoQl<BaseTerritoryAttributesDtoQl>
    {
        [JsonProperty(PropertyName = "access_type")]
        public AccessType? AccessType { get; set; }

        [JsonProperty(PropertyName = "is_anti_pass_back")]
        public bool? IsAntiPassBack { get; set; }

        [JsonProperty(PropertyName = "max_num_of_people_on_territory")]
        public int? MaxNumOfPeopleOnTerritory { get; set; }

        [JsonProperty(PropertyName = "min_num_of_people_on_territory")]
        public int? MinNumOfPeopleOnTerritory { get; set; }
    }

    public class TerritoryDtoQl : DtoQl<TerritoryDtoQl>
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "points_count")]
        public int? PointsCount { get; set; }

        /// <summary>
        /// Direction is nullable here and sits on the territory itself as well as on each
        /// AccessPointTerritoryDtoQl link.
        /// </summary>
        [JsonProperty(PropertyName = "direction")]
        public int? Direction { get; set; }

        [JsonProperty(PropertyName = "territory_type")]
        public TerritoryType? TerritoryType { get; set; }

        /// <summary>
        /// Parent groups reuse TerritoryDtoQl itself, so groups nest with the same shape as
        /// territories.
        /// </summary>
        [JsonProperty(PropertyName = "parent_groups")]
        public List<TerritoryDtoQl> ParentGroups { get; set; }

        [JsonProperty(PropertyName = "base_territory_attributes")]
        public BaseTerritoryAttributesDtoQl BaseTerritoryAttributes { get; set; }

        [JsonProperty(PropertyName = "start_access_point_territories")]
        public List<AccessPointTerritoryDtoQl> StartAccessPointTerritories { get; set; }

        [JsonProperty(PropertyName = "final_access_point_territories")]
        public List<AccessPointTerritoryDtoQl> FinalAccessPointTerritories { get; set; }

        [JsonProperty(PropertyName = "territory_owners")]
        public List<SubjectDtoQl> TerritoryOwners { get; set; }

        /// <summary>
        /// Rules keep the shared TerritoryRules type with no query-specific wrapper.
        /// </summary>
        [JsonProperty(PropertyName = "rules")]
        public TerritoryRules Rules { get; set; }
    }
}
