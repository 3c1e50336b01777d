/*
 * Arguments for worktime_schedules_query, an EntityQuery over WorktimeScheduleFilter.
 */
using Brivimex.Segment.Service.Storage.WorktimeSchedule.Filters;

namespace Brivimex.Segment.Service.Storage.WorktimeSchedule.Commands
{
    [Name("worktime_schedules_query")]
    public class WorktimeSchedulesQueryArguments : EntityQuery<WorktimeScheduleFilter>
    {
        public WorktimeSchedulesQueryArguments() { }
    }
}
