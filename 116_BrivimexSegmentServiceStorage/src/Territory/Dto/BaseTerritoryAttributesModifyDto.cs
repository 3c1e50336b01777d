/*
 * Partial update of base territory attributes: each field is wrapped in OptionalValue and there is
 * no id, so the modify request that holds it names the territory.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using Common.Enums;
    using Newtonsoft.Json;

    public class BaseTerritoryAttributesModifyDto
    {
        [JsonProperty(PropertyName = "access_type")]
        public OptionalValue<AccessType> AccessType { get; set; }

        [JsonProperty(PropertyName = "is_anti_pass_back")]
        public OptionalValue<bool> IsAntiPassBack { get; set; }

        /// <summary>
        /// OptionalValue around int? lets the wrapped limit itself be null.
        /// </summary>
        [JsonProperty(PropertyName = "max_num_of_people_on_territory")]
        public OptionalValue<int?> MaxNumOfPeopleOnTerritory { get; set; }

        [JsonProperty(PropertyName = "min_num_of_people_on_territory")]
        public OptionalValue<int?> MinNumOfPeopleOnTerritory { get; set; }
    }
}
