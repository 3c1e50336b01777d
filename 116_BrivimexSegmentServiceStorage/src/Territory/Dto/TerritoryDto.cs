/*
 * Full territory record used in command responses: identity and text fields, territory type,
 * access rules, parent groups, base attributes, owners and two lists of access point links. The
 * start and final lists hold AccessPointTerritoriesType entries, and each entry names an access
 * point, its start and final territories and a direction.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using global::System.Collections.Generic;
    using Brivimex.AccessControl.Rules;
    using Newtonsoft.Json;

    public class TerritoryDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Point count is carried as a string here, while TerritoryDtoQl holds points_count as
        /// int?.
        /// </summary>
        [JsonProperty(PropertyName = "points_count")]
        public string PointsCount { get; set; }

        [JsonProperty(PropertyName = "territory_type")]
        public string TerritoryType { get; set; }

        [JsonProperty(PropertyName = "rules")]
        public TerritoryRules Rules { get; set; }

        [JsonProperty(PropertyName = "parent_groups")]
        public List<TerritoryGroupDigestDto> ParentGroups { get; set; }

        [JsonProperty(PropertyName = "base_territory_attributes")]
        public BaseTerritoryAttributesDto BaseTerritoryAttributes { get; set; }

        [JsonProperty(PropertyName = "final_access_point_territories")]
        public List<AccessPointTerritoriesType> FinalAccessPointTerritories { get; set; }

        [JsonProperty(PropertyName = "start_access_point_territories")]
        public List<AccessPointTerritoriesType> StartAccessPointTerritories { get; set; }

        /// <summary>
        /// Fully qualified so the Brivimex.Subject type is used for owners.
        /// </summary>
        [JsonProperty(PropertyName = "territory_owners")]
        public List<Brivimex.Subject.SubjectDigestDto> TerritoryOwners { get; set; }
    }
}
