/*
 * Input shape for adding a worktime modification. Json.NET rejects input that lacks subject_id or
 * worktime_fix or has null there, and description is optional.
 */
using Newtonsoft.Json;
using Brivimex.Schedule;

namespace Brivimex.Segment.Service.Storage.WorktimeModification.Dto
{
    public class WorktimeModificationAddDto
    {
        [JsonProperty(PropertyName = "subject_id", Required = Required.Always)]
        public string SubjectId { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "worktime_fix", Required = Required.Always)]
        public WorktimeFix WorktimeFix { get; set; }
    }
}
