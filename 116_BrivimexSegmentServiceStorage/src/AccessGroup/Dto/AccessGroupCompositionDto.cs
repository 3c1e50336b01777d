using Newtonsoft.Json;
using Brivimex.AccessControl.Rules;

namespace Brivimex.Segment.Service.Storage.AccessGroup.Dto
{
    /// <summary>
    /// Read view of a composition. The title and description fields are copies of the referenced
    /// schedule and territory, filled in when the composition is read.
    /// </summary>
    public class AccessGroupCompositionDto
    {
        /// <summary>
        /// Composition's own ID, separate from the group and territory IDs.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Reference to <see cref="Segment.Service.Storage.AccessSchedule.Dto.AccessScheduleDto"/>
        /// </summary>
        [JsonProperty(PropertyName = "access_schedule_id")]
        public string AccessScheduleId { get; set; }

        /// <summary>
        /// Access schedule title
        /// </summary>
        [JsonProperty(PropertyName = "access_schedule_title")]
        public string AccessScheduleTitle { get; set; }

        /// <summary>
        /// Access schedule description
        /// </summary>
        [JsonProperty(PropertyName = "access_schedule_description")]
        public string AccessScheduleDescription { get; set; }
        
        /// <summary>
        /// Reference to <see cref="Segment.Service.Storage.Territory.Dto.TerritoryDto"/>
        /// </summary>
        [JsonProperty(PropertyName = "territory_id", Required = Required.Always, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string TerritoryId { get; set; }

        /// <summary>
        /// Territory's title
        /// </summary>
        [JsonProperty(PropertyName = "territory_title")]
        public string TerritoryTitle { get; set; }

        /// <summary>
        /// Territory's description
        /// </summary>
        [JsonProperty(PropertyName = "territory_description")]
        public string TerritoryDescription { get; set; }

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

        /// <summary>
        /// Territory's type
        /// </summary>
        [JsonProperty(PropertyName = "territory_type")]
        public string TerritoryType { get; set; }
    }
}
