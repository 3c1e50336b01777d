/*
 * Payload for worktime_schedules_deleted: WorktimeScheduleDto items, the same shape as the delete
 * response, built empty, from one item or from several.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Events
{
    [Name("worktime_schedules_deleted")]
    public class WorktimeSchedulesDeletedEvent : EntityItems<WorktimeScheduleDto>
    {
        public WorktimeSchedulesDeletedEvent() { }
        public WorktimeSchedulesDeletedEvent(WorktimeScheduleDto item) : base(item) { }
        public WorktimeSchedulesDeletedEvent(IEnumerable<WorktimeScheduleDto> items) : base(items) { }
    }
}
