/*
 * Arguments for worktime_schedules_query_ql, built on EntityQueryQl with the same
 * WorktimeScheduleFilter.
 */
using Brivimex.Segment.Service.Storage.WorktimeSchedule.Filters;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_query_ql")]
    public class WorktimeSchedulesQueryQlArguments : EntityQueryQl<WorktimeScheduleFilter>
    {
        public WorktimeSchedulesQueryQlArguments() { }
    }
}
