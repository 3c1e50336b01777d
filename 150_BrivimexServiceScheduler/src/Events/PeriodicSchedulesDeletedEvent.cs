/*
 * Event schedules_deleted, carrying full DTOs of the deleted schedules, built empty, from one DTO,
 * or from a sequence forwarded to the base collection.
 */
namespace Brivimex.Service.Scheduler.Events
{
    using System.Collections.Generic;
    using Dto;

    [Name("schedules_deleted")]
    public class PeriodicSchedulesDeletedEvent : EntityItems<PeriodicScheduleDto>
    {
        public PeriodicSchedulesDeletedEvent()
        { }

        public PeriodicSchedulesDeletedEvent(PeriodicScheduleDto item)
            : base(item)
        { }

        public PeriodicSchedulesDeletedEvent(IEnumerable<PeriodicScheduleDto> items)
            : base(items)
        { }
    }
}
