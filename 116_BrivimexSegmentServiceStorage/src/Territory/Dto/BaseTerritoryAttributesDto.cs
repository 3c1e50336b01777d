/*
 * Base access attributes of a territory as returned to callers: its id, access type,
 * anti-pass-back flag and optional lower and upper headcount limits.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Dto
{
    using Common.Enums;
    using Newtonsoft.Json;

    public class BaseTerritoryAttributesDto
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "access_type")]
        public AccessType AccessType { get; set; }

        [JsonProperty(PropertyName = "is_anti_pass_back")]
        public bool IsAntiPassBack { get; set; }

        /// <summary>
        /// Nullable, so either headcount limit can be absent rather than zero.
        /// </summary>
        [JsonProperty(PropertyName = "max_num_of_people_on_territory")]
        public int? MaxNumOfPeopleOnTerritory { get; set; }

        [JsonProperty(PropertyName = "min_num_of_people_on_territory")]
        public int? MinNumOfPeopleOnTerritory { get; set; }
    }
}
