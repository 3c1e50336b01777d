/*
 * Response of schedules_modify, built from the schedules as they are after the change and as they
 * were before it.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;
    using System.Linq;
    using Dto;

    [Name("schedules_modify")]
    public class PeriodicSchedulesModifyResponse : EntityModifications<PeriodicScheduleDto>
    {
        public PeriodicSchedulesModifyResponse()
        { }

        public PeriodicSchedulesModifyResponse(
            IEnumerable<PeriodicScheduleDto> current,
            IEnumerable<PeriodicScheduleDto> old)
        {
            // GetChanges matches current and old entries using ID as the key, and ToList
            // materializes the result once so that Changes is not a lazily re-evaluated query.
            Changes = GetChanges(current, old, x => x.ID).ToList();
        }
    }
}
