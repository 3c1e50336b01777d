/*
 * The worktime schedule shape in query_ql results: a title, a description and the schedule, each
 * mapped to a lowercase JSON key.
 */
using Newtonsoft.Json;
using Brivimex.Schedule;
using Brivimex.Segment.Service.Storage.DtoQl;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.DtoQl
{
    public class WorktimeScheduleDtoQl : DtoQl<WorktimeScheduleDtoQl>
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Fully qualified because, inside this namespace, a bare WorktimeSchedule would resolve to
        /// the enclosing namespace instead of the imported type.
        /// </summary>
        [JsonProperty(PropertyName = "schedule")]
        public Brivimex.Schedule.WorktimeSchedule Schedule { get; set; }
    }
}
