/*
 * Arguments for worktime_schedules_get_by_subjects_ids; they have the same shape as the plain get
 * arguments, a list of string ids, and differ only in the Name value.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_get_by_subjects_ids")]
    public class WorktimeSchedulesGetBySubjectsIdsArguments : EntityIDs<string>
    {
        public WorktimeSchedulesGetBySubjectsIdsArguments() { }
        public WorktimeSchedulesGetBySubjectsIdsArguments(string id) : base(id) { }
        public WorktimeSchedulesGetBySubjectsIdsArguments(IEnumerable<string> ids) : base(ids) { }
    }
}
