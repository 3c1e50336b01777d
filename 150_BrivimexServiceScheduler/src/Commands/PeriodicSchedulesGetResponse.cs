/*
 * Response of schedules_get, returning the requested schedules as full DTOs.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using Brivimex.Service.Scheduler.Dto;
    using System.Collections.Generic;

    [Name("schedules_get")]
    public class PeriodicSchedulesGetResponse : EntityItems<PeriodicScheduleDto>
    {
        public PeriodicSchedulesGetResponse() : base()
        {
            // The parameterless constructor sets an empty list, so Items is non-null even when
            // none of the requested IDs is returned.
            Items = new List<PeriodicScheduleDto>();
        }

        public PeriodicSchedulesGetResponse(IEnumerable<PeriodicScheduleDto> items)
            : base(items)
        { }
    }
}
