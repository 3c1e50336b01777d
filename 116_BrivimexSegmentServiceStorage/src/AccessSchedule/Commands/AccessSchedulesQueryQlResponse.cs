/*
 * Page of AccessScheduleDtoQl results for the QL query, built empty, from one item, from a
 * sequence, or with total count and pagination through EntityPageItems.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessSchedule.DtoQl;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
     [Name("access_schedules_query_ql")]
    public class AccessSchedulesQueryQlResponse : EntityPageItems<AccessScheduleDtoQl>
    {
        public AccessSchedulesQueryQlResponse()
        {
        }

        public AccessSchedulesQueryQlResponse(AccessScheduleDtoQl item) : base(item)
        {
        }
        
        public AccessSchedulesQueryQlResponse(IEnumerable<AccessScheduleDtoQl> items) : base(items)
        {
        }

        /// <summary>
        /// Only this overload records the total count and pagination alongside the items.
        /// </summary>
        public AccessSchedulesQueryQlResponse(IEnumerable<AccessScheduleDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
