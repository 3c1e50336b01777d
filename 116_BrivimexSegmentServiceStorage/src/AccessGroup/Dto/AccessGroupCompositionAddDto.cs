using Newtonsoft.Json;
using Brivimex.AccessControl.Rules;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Input for one composition. AccessGroupId may be left empty, since the parent group may not
    /// exist yet.
    /// </summary>
    public class AccessGroupCompositionAddDto
    {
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
        /// An instance of <see cref="AccessProfileRules"/>
        /// </summary>
        [JsonProperty(PropertyName = "rules")]
        public AccessProfileRules Rules { get; set; }

        /// <summary>
        /// Access Group's ID
        /// </summary>
        [JsonProperty(PropertyName = "access_group_id")]
        public string AccessGroupId { get; set; }
    }
}
