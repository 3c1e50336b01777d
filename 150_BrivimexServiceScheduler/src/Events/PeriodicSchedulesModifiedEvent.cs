/*
 * Event schedules_modified, built the same way as the modify response, from current and old
 * schedule DTOs.
 */
namespace Brivimex.Service.Scheduler.Events
{
    using System.Collections.Generic;
    using System.Linq;
    using Dto;

    [Name("schedules_modified")]
    public class PeriodicSchedulesModifiedEvent : EntityModifications<PeriodicScheduleDto>
    {
        public PeriodicSchedulesModifiedEvent()
        { }

        public PeriodicSchedulesModifiedEvent(
            IEnumerable<PeriodicScheduleDto> current,
            IEnumerable<PeriodicScheduleDto> old)
        {
            // Changes are computed with ID as the matching key and copied into a list once, so
            // consumers see a fixed set rather than a deferred query.
            Changes = GetChanges(current, old, x => x.ID).ToList();
        }
    }
}
