/*
 * Query-language projection of a worktime modification. No property is marked Required, so any of
 * them can be absent, and SubjectId is typed as a nullable Guid rather than a string.
 */
using Newtonsoft.Json;
using Brivimex.Schedule;
using Brivimex.Segment.Service.Storage.DtoQl;
using System;

namespace Brivimex.Segment.Service.Storage.WorktimeModification.DtoQl
{
    public class WorktimeModificationDtoQl : DtoQl<WorktimeModificationDtoQl>
    {
        [JsonProperty(PropertyName = "subject_id")]
        public Guid? SubjectId { get; set; }

        [JsonProperty(PropertyName = "worktime_fix")]
        public WorktimeFix WorktimeFix { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
    }
}
