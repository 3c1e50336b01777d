/*
 * Carries the string IDs of the schedules to fetch, handing none, one, or a sequence to the
 * EntityIDs base constructor.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_get")]
    public class AccessSchedulesGetArguments : EntityIDs<string>
    {
        public AccessSchedulesGetArguments()
        {
        }

        public AccessSchedulesGetArguments(string id) : base(id)
        {
        }

        public AccessSchedulesGetArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }
}
