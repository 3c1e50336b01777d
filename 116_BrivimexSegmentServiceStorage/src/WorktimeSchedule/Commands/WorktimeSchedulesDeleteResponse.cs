/*
 * Response to worktime_schedules_delete, holding full WorktimeScheduleDto items rather than only
 * the string ids sent in the arguments.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_delete")]
    public class WorktimeSchedulesDeleteResponse : EntityItems<WorktimeScheduleDto>
    {
        public WorktimeSchedulesDeleteResponse() { }
        public WorktimeSchedulesDeleteResponse(WorktimeScheduleDto item) : base(item) { }
        public WorktimeSchedulesDeleteResponse(IEnumerable<WorktimeScheduleDto> items) : base(items) { }
    }
}
