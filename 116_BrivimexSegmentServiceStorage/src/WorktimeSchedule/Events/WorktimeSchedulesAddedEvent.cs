/*
 * Event payload for worktime_schedules_added, listing WorktimeScheduleDto items in the same shape
 * as the add response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Events
{
    [Name("worktime_schedules_added")]
    public class WorktimeSchedulesAddedEvent : EntityItems<WorktimeScheduleDto>
    {
        public WorktimeSchedulesAddedEvent() { }
        public WorktimeSchedulesAddedEvent(WorktimeScheduleDto item) : base(item) { }
        public WorktimeSchedulesAddedEvent(IEnumerable<WorktimeScheduleDto> items) : base(items) { }
    }
}
