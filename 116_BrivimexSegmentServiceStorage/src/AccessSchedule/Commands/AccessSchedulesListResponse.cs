/*
 * One page of schedule digests, using AccessScheduleDigestDto rather than the full DTO the get and
 * query replies return. Three constructors pass only items to EntityPageItems.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_list")]
    public class AccessSchedulesListResponse : EntityPageItems<AccessScheduleDigestDto>
    {
        public AccessSchedulesListResponse()
        {
        }

        public AccessSchedulesListResponse(AccessScheduleDigestDto item) : base(item)
        {
        }

        public AccessSchedulesListResponse(IEnumerable<AccessScheduleDigestDto> items) : base(items)
        {
        }

        /// <summary>
        /// This overload also forwards the total count and the pagination that produced the page,
        /// so callers can see how many items exist beyond this page.
        /// </summary>
        public AccessSchedulesListResponse(IEnumerable<AccessScheduleDigestDto> items, int totalCount,
            Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
