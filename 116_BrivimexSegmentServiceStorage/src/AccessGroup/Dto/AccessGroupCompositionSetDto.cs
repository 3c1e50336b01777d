using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Update input. Both TerritoryId and AccessGroupId must be present, because the parent group
    /// already exists.
    /// </summary>
    public class AccessGroupCompositionSetDto
    {
        /// <summary>
        /// Identifies which composition to set.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Reference to <see cref="Segment.Service.Storage.AccessSchedule.Dto.AccessScheduleDto"/>
        /// </summary>
        [JsonProperty(PropertyName = "access_schedule_id")]
        public string AccessScheduleId { get; set; }
        
        /// <summary>
        /// Reference to <see cref="Segment.Service.Storage.Territory.Dto.TerritoryDto"/>
        /// </summary>
        [JsonProperty(PropertyName = "territory_id", Required = Required.Always, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string TerritoryId { get; set; }

        /// <summary>
        /// An instance of <see cref="AccessGroupRulesSetDto"/>
        /// </summary>
        [JsonProperty(PropertyName = "rules")]
        public AccessGroupRulesSetDto Rules { get; set; }

        /// <summary>
        /// Access Group's ID
        /// </summary>
        [JsonProperty(PropertyName = "access_group_id", Required = Required.Always)]
        public string AccessGroupId { get; set; }
    }
}
