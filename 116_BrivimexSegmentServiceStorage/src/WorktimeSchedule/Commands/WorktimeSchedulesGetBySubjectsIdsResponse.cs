using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.Dto;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    /// <summary>
    /// Carries the name of the plain get reply, not its own request name.
    /// </summary>
    [Name("worktime_schedules_get")]
    public class WorktimeSchedulesGetBySubjectsIdsResponse : EntityItems<WorktimeScheduleDto>
    {
        public WorktimeSchedulesGetBySubjectsIdsResponse() { }
        public WorktimeSchedulesGetBySubjectsIdsResponse(WorktimeScheduleDto item) : base(item) { }
        public WorktimeSchedulesGetBySubjectsIdsResponse(IEnumerable<WorktimeScheduleDto> items) : base(items) { }
    }
}
