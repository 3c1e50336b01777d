/*
 * Partial update of a territory found by its required id. Every other field is wrapped in
 * OptionalValue. These fields cover the text fields, base attributes and access rules, plus owner
 * and parent group lists given as EntityID references instead of full objects.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using global::System.Collections.Generic;
    using Brivimex.AccessControl.Rules;
    using Newtonsoft.Json;
    using Subject;

    public class TerritoryModifyDto
    {
        /// <summary> Territory identifier. </summary>
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        /// <summary> Territory title. </summary>
        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        /// <summary> Territory description. </summary>
        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }

        /// <summary> Base territory attributes. </summary>
        [JsonProperty(PropertyName = "base_territory_attributes")]
        public OptionalValue<BaseTerritoryAttributesModifyDto> BaseTerritoryAttributes { get; set; }

        /// <summary>
        /// Rules use the same TerritoryRules type as TerritoryDto and are wrapped whole in
        /// OptionalValue, not field by field like the base attributes.
        /// </summary>
        [JsonProperty(PropertyName = "rules")]
        public OptionalValue<TerritoryRules> Rules { get; set; }

        /// <summary> Territory owners. </summary>
        [JsonProperty(PropertyName = "territory_owners")]
        public OptionalValue<List<EntityID<string>>> TerritoryOwners { get; set; }

        /// <summary> Territory parent groups. </summary>
        [JsonProperty(PropertyName = "parent_groups")]
        public OptionalValue<List<EntityID<string>>> ParentGroups { get; set; }
    }
}
