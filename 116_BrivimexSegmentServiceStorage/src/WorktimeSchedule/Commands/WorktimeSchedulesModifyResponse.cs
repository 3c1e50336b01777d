/*
 * Response to worktime_schedules_modify, holding the changes between schedules before and after
 * the edit.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_modify")]
    public class WorktimeSchedulesModifyResponse : EntityModifications<WorktimeScheduleDto>
    {
        public WorktimeSchedulesModifyResponse() { }

        public WorktimeSchedulesModifyResponse(IEnumerable<WorktimeScheduleDto> current, IEnumerable<WorktimeScheduleDto> old)
        {
            // Passes Id as the key for GetChanges. ToList makes Changes a materialized list rather
            // than a deferred query over the input sequences.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
