/*
 * Event schedules_added, carrying the full DTOs of added schedules, built empty, from one DTO, or
 * from a sequence forwarded to the base collection.
 */
namespace Brivimex.Service.Scheduler.Events
{
    using System.Collections.Generic;
    using Dto;

    [Name("schedules_added")]
    public class PeriodicSchedulesAddedEvent : EntityItems<PeriodicScheduleDto>
    {
        public PeriodicSchedulesAddedEvent()
        { }

        public PeriodicSchedulesAddedEvent(PeriodicScheduleDto item)
            : base(item)
        { }

        public PeriodicSchedulesAddedEvent(IEnumerable<PeriodicScheduleDto> items)
            : base(items)
        { }
    }
}
