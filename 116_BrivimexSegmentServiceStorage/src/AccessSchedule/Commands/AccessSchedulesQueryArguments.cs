/*
 * Schedule query request typed to AccessScheduleFilter through EntityQuery; it adds no members.
 */
using Brivimex.Segment.Service.Storage.AccessSchedule.Filters;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_query")]
    public class AccessSchedulesQueryArguments : EntityQuery<AccessScheduleFilter>
    {
    }
}
