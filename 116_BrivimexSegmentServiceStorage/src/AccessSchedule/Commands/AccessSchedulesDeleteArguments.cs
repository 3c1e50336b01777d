/*
 * Carries the string IDs of the schedules to delete; the constructors pass nothing, one ID, or a
 * sequence of IDs to the EntityIDs base.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_delete")]
    public class AccessSchedulesDeleteArguments : EntityIDs<string>
    {
        public AccessSchedulesDeleteArguments()
        {
        }

        public AccessSchedulesDeleteArguments(string id) : base(id)
        {
        }

        public AccessSchedulesDeleteArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }
}
