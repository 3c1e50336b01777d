/*
 * Response to worktime_schedules_get_by_subjects_ids, a list of WorktimeScheduleDto items shaped
 * like the plain get response, so both lookups return the same record type.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_get_by_subjects_ids")]
    public class WorktimeSchedulesGetBySubjectsIdsResponse : EntityItems<WorktimeScheduleDto>
    {
        public WorktimeSchedulesGetBySubjectsIdsResponse() { }
        public WorktimeSchedulesGetBySubjectsIdsResponse(WorktimeScheduleDto item) : base(item) { }
        public WorktimeSchedulesGetBySubjectsIdsResponse(IEnumerable<WorktimeScheduleDto> items) : base(items) { }
    }
}
