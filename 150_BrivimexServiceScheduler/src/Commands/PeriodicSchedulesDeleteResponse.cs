/*
 * Response of schedules_delete, returning full schedule DTOs rather than only the IDs that were
 * passed in.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using Brivimex.Service.Scheduler.Dto;
    using System.Collections.Generic;

    [Name("schedules_delete")]
    public class PeriodicSchedulesDeleteResponse : EntityItems<PeriodicScheduleDto>
    {
        public PeriodicSchedulesDeleteResponse() : base()
        {
            // The parameterless constructor assigns an empty list, so Items is not null after this
            // constructor even when nothing is returned.
            Items = new List<PeriodicScheduleDto>();
        }

        public PeriodicSchedulesDeleteResponse(IEnumerable<PeriodicScheduleDto> items)
            : base(items)
        { }
    }
}
