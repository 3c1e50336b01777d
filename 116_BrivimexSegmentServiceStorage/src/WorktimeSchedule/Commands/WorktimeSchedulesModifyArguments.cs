/*
 * Arguments for worktime_schedules_modify: WorktimeScheduleModifyDto items, a type separate from
 * both the add DTO and the stored WorktimeScheduleDto.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_modify")]
    public class WorktimeSchedulesModifyArguments : EntityItems<WorktimeScheduleModifyDto>
    {
        public WorktimeSchedulesModifyArguments() { }
        public WorktimeSchedulesModifyArguments(WorktimeScheduleModifyDto item) : base(item) { }
        public WorktimeSchedulesModifyArguments(IEnumerable<WorktimeScheduleModifyDto> items) : base(items) { }
    }
}
