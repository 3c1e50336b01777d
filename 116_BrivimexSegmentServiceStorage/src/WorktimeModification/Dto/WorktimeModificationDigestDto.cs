/*
 * Slim record that the list command returns, with id, subject_id and worktime_fix all required.
 * Unlike the full DTO, it has no description.
 */
using Newtonsoft.Json;
using Brivimex.Schedule;

namespace Brivimex.Segment.Service.Storage.WorktimeModification.Dto
{
    public class WorktimeModificationDigestDto
    {
        [JsonProperty(PropertyName = "id", Required = Required.Always)]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "subject_id", Required = Required.Always)]
        public string SubjectId { get; set; }

        [JsonProperty(PropertyName = "worktime_fix", Required = Required.Always)]
        public WorktimeFix WorktimeFix { get; set; }
    }
}
