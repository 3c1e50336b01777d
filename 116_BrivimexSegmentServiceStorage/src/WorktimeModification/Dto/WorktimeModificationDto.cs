/*
 * Full stored record that the add, delete, get, modify and query commands and the events return.
 * Json.NET requires id, subject_id and worktime_fix to be present and non-null, and description
 * may be missing.
 */
using Newtonsoft.Json;
using Brivimex.Schedule;

namespace Brivimex.Segment.Service.Storage.WorktimeModification.Dto
{
    public class WorktimeModificationDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "subject_id", Required = Required.Always)]
        public string SubjectId { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "worktime_fix", Required = Required.Always)]
        public WorktimeFix WorktimeFix { get; set; }
    }
}
