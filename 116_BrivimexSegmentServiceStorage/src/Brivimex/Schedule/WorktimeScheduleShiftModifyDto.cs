/*
 * One shift in a schedule modify request: a plain list of schedule intervals, not wrapped in
 * OptionalValue.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Schedule
{
    public class WorktimeScheduleShiftModifyDto
    {
        [JsonProperty(PropertyName = "schedule_intervals")]
        public List<WorktimeScheduleInterval> ScheduleIntervals { get; set; }
    }
}
