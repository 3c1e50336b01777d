/*
 * Page of full AccessScheduleDto results for the filter query, built empty, from one item, from a
 * sequence, or with total count and pagination.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessSchedule.Dto;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
     [Name("access_schedules_query")]
    public class AccessSchedulesQueryResponse : EntityPageItems<AccessScheduleDto>
    {
        public AccessSchedulesQueryResponse()
        {
        }

        public AccessSchedulesQueryResponse(AccessScheduleDto item) : base(item)
        {
        }
        
        public AccessSchedulesQueryResponse(IEnumerable<AccessScheduleDto> items) : base(items)
        {
        }

        /// <summary>
        /// Only this overload passes the total count and pagination on to EntityPageItems.
        /// </summary>
        public AccessSchedulesQueryResponse(IEnumerable<AccessScheduleDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
