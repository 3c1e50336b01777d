/*
 * Arguments for worktime_schedules_add: a collection of WorktimeScheduleAddDto items, built empty,
 * from a single item or from a sequence.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_add")]
    public class WorktimeSchedulesAddArguments : EntityItems<WorktimeScheduleAddDto>
    {
        public WorktimeSchedulesAddArguments() { }
        public WorktimeSchedulesAddArguments(WorktimeScheduleAddDto item) : base(item) { }
        public WorktimeSchedulesAddArguments(IEnumerable<WorktimeScheduleAddDto> items) : base(items) { }
    }
}
