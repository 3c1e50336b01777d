/*
 * Response for access_points_query_ql that pages AccessPointDtoQl items through EntityPageItems.
 * The four-argument constructor also passes totalCount and Pagination to the base, while the other
 * three hand over none, one or many items only.
 */
using Newtonsoft.Json;
using NodaTime;
using Brivimex.Segment.Service.Storage.AccessPoint.DtoQl;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_query_ql")]
    public class AccessPointsQueryQlResponse : EntityPageItems<AccessPointDtoQl>
    {
        public AccessPointsQueryQlResponse() : base()
        {
        }

        public AccessPointsQueryQlResponse(AccessPointDtoQl item) : base(item)
        {
        }

        public AccessPointsQueryQlResponse(IEnumerable<AccessPointDtoQl> items) : base(items)
        {
        }

        public AccessPointsQueryQlResponse(IEnumerable<AccessPointDtoQl> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
