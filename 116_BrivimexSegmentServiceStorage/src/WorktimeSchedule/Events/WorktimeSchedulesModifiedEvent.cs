/*
 * Payload for worktime_schedules_modified, carrying changes between old and current
 * WorktimeScheduleDto values.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Events
{
    [Name("worktime_schedules_modified")]
    public class WorktimeSchedulesModifiedEvent : EntityModifications<WorktimeScheduleDto>
    {
        public WorktimeSchedulesModifiedEvent() { }

        public WorktimeSchedulesModifiedEvent(IEnumerable<WorktimeScheduleDto> current, IEnumerable<WorktimeScheduleDto> old)
        {
            // Builds Changes the same way as the modify response: GetChanges keyed by Id, then
            // materialized with ToList.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
