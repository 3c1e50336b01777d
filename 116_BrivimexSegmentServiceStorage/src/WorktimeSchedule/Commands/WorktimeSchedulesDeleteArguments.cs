/*
 * Arguments for worktime_schedules_delete: the string ids of schedules, given as none, one id or a
 * sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_delete")]
    public class WorktimeSchedulesDeleteArguments : EntityIDs<string>
    {
        public WorktimeSchedulesDeleteArguments() { }
        public WorktimeSchedulesDeleteArguments(string id) : base(id) { }
        public WorktimeSchedulesDeleteArguments(IEnumerable<string> ids) : base(ids) { }
    }
}
