/*
 * Arguments for worktime_schedules_get: string schedule ids, supplied as none, one or a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_get")]
    public class WorktimeSchedulesGetArguments : EntityIDs<string>
    {
        public WorktimeSchedulesGetArguments() { }
        public WorktimeSchedulesGetArguments(string id) : base(id) { }
        public WorktimeSchedulesGetArguments(IEnumerable<string> ids) : base(ids) { }
    }
}
