/*
 * Paged response of schedules_get_by_categories carrying full schedule DTOs, with every
 * constructor forwarding to the paged base.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;
    using Brivimex.Service.Scheduler.Dto;

    [Name("schedules_get_by_categories")]
    public class PeriodicSchedulesGetByCategoriesResponse : EntityPageItems<PeriodicScheduleDto>
    {
        public PeriodicSchedulesGetByCategoriesResponse() : base()
        { }

        public PeriodicSchedulesGetByCategoriesResponse(PeriodicScheduleDto item) : base(item)
        { }


        public PeriodicSchedulesGetByCategoriesResponse(IEnumerable<PeriodicScheduleDto> items) : base(items)
        { }


        /// <summary>
        /// Only this constructor passes a total count and the pagination to the base; the other
        /// constructors pass items alone.
        /// </summary>
        public PeriodicSchedulesGetByCategoriesResponse(IEnumerable<PeriodicScheduleDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        { }
    }
}
