/*
 * Paged response of schedules_list that carries digest DTOs (ID, title, description, categories,
 * enabled) instead of full schedules, so rule, data and correlation data are not included.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;
    using Brivimex.Service.Scheduler.Dto;

    [Name("schedules_list")]
    public class PeriodicSchedulesListResponse : EntityPageItems<PeriodicScheduleDigestDto>
    {
        public PeriodicSchedulesListResponse() : base()
        { }

        public PeriodicSchedulesListResponse(IEnumerable<PeriodicScheduleDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        { }
    }
}
