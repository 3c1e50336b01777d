/*
 * Response to worktime_schedules_add, carrying WorktimeScheduleDto items; it shares its Name value
 * with the arguments type of the same command.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_add")]
    public class WorktimeSchedulesAddResponse : EntityItems<WorktimeScheduleDto>
    {
        public WorktimeSchedulesAddResponse() { }
        public WorktimeSchedulesAddResponse(WorktimeScheduleDto item) : base(item) { }
        public WorktimeSchedulesAddResponse(IEnumerable<WorktimeScheduleDto> items) : base(items) { }
    }
}
