namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using global::System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// Same shape as the modify object, but the id is optional too, so the check can run before a
    /// territory exists.
    /// </summary>
    public class TerritoryValidateDto
    {
        /// <summary> Territory identifier. </summary>
        [JsonProperty(PropertyName = "id")]
        public OptionalValue<string> Id { get; set; }

        /// <summary> Territory title. </summary>
        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        /// <summary> Territory description. </summary>
        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }

        /// <summary> Base territory attributes. </summary>
        [JsonProperty(PropertyName = "base_territory_attributes")]
        public OptionalValue<BaseTerritoryAttributesModifyDto> BaseTerritoryAttributes { get; set; }

        /// <summary> Territory owners. </summary>
        [JsonProperty(PropertyName = "territory_owners")]
        public OptionalValue<List<EntityID<string>>> TerritoryOwners { get; set; }
    }
}
