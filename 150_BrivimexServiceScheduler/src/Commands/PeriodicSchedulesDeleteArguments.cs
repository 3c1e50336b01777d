/*
 * Arguments of schedules_delete: string schedule IDs given as none, one, or a sequence, with each
 * constructor forwarding unchanged to the base ID collection.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;

    [Name("schedules_delete")]
    public class PeriodicSchedulesDeleteArguments : EntityIDs<string>
    {
        public PeriodicSchedulesDeleteArguments()
        { }

        public PeriodicSchedulesDeleteArguments(string id)
            : base(id)
        { }

        public PeriodicSchedulesDeleteArguments(IEnumerable<string> ids)
            : base(ids)
        { }
    }
}
