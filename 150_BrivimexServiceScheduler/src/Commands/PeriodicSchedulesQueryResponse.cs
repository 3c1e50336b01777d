/*
 * Paged response of schedules_query with full schedule DTOs. Its constructors mirror those of the
 * get-by-categories response: empty, one item, a sequence, or a sequence with a total count and
 * pagination. Each constructor forwards to the paged base.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using System.Collections.Generic;
    using Brivimex.Service.Scheduler.Dto;

    [Name("schedules_query")]
    public class PeriodicSchedulesQueryResponse : EntityPageItems<PeriodicScheduleDto>
    {
        public PeriodicSchedulesQueryResponse() : base()
        { }

        public PeriodicSchedulesQueryResponse(PeriodicScheduleDto item) : base(item)
        { }

        public PeriodicSchedulesQueryResponse(IEnumerable<PeriodicScheduleDto> items) : base(items)
        { }

        public PeriodicSchedulesQueryResponse(IEnumerable<PeriodicScheduleDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        { }
    }
}
