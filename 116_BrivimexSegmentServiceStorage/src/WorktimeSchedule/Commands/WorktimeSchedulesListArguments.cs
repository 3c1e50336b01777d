/*
 * Arguments for worktime_schedules_list: they carry no filter, only a Pagination serialized under
 * the JSON key "pagination".
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_list")]
    public class WorktimeSchedulesListArguments
    {
        public WorktimeSchedulesListArguments() { }
        public WorktimeSchedulesListArguments(Pagination   pagination) { Pagination = pagination; }

        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
