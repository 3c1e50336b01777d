/*
 * Response to worktime_schedules_get, holding WorktimeScheduleDto items built empty, from one item
 * or from a sequence.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_get")]
    public class WorktimeSchedulesGetResponse : EntityItems<WorktimeScheduleDto>
    {
        public WorktimeSchedulesGetResponse() { }
        public WorktimeSchedulesGetResponse(WorktimeScheduleDto item) : base(item) { }
        public WorktimeSchedulesGetResponse(IEnumerable<WorktimeScheduleDto> items) : base(items) { }
    }
}
