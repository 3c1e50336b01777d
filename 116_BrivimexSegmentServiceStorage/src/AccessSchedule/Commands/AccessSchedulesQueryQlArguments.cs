/*
 * QL query request typed to AccessScheduleFilter through EntityQueryQl; it adds no members.
 */
using Brivimex.Segment.Service.Storage.AccessSchedule.Filters;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_query_ql")]
    public class AccessSchedulesQueryQlArguments : EntityQueryQl<AccessScheduleFilter>
    {
    }
}
