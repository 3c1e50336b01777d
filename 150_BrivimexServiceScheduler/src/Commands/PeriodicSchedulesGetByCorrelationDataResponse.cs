/*
 * Response of schedules_get_by_correlation_data, returning matching schedules as full DTOs.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using Brivimex.Service.Scheduler.Dto;
    using System.Collections.Generic;

    [Name("schedules_get_by_correlation_data")]
    public class PeriodicSchedulesGetByCorrelationDataResponse : EntityItems<PeriodicScheduleDto>
    {
        public PeriodicSchedulesGetByCorrelationDataResponse() : base()
        {
            // Starting from an empty list keeps Items non-null when a response is built with no
            // results, instead of leaving the property unset.
            Items = new List<PeriodicScheduleDto>();
        }

        public PeriodicSchedulesGetByCorrelationDataResponse(IEnumerable<PeriodicScheduleDto> items)
            : base(items)
        { }
    }
}
