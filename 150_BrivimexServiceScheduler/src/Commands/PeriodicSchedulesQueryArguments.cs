/*
 * Arguments of schedules_query: a query string and optional pagination, both passed to the base;
 * pagination defaults to default(Pagination).
 */
namespace Brivimex.Service.Scheduler.Commands
{
    [Name("schedules_query")]
    public class PeriodicSchedulesQueryArguments : EntityQueryByString
    {
        public PeriodicSchedulesQueryArguments()
        { }

        public PeriodicSchedulesQueryArguments(string query, Pagination pagination = default) : base(query, pagination)
        { }
    }
}
