/*
 * Arguments of schedules_get: string IDs to look up, supplied as none, one, or a sequence and
 * forwarded unchanged to the base ID collection.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;

    [Name("schedules_get")]
    public class PeriodicSchedulesGetArguments : EntityIDs<string>
    {
        public PeriodicSchedulesGetArguments()
        { }

        public PeriodicSchedulesGetArguments(string id)
            : base(id)
        { }

        public PeriodicSchedulesGetArguments(IEnumerable<string> ids)
            : base(ids)
        { }
    }
}
