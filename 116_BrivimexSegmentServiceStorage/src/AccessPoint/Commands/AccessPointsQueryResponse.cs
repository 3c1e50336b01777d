/*
 * Response for access_points_query: a page of access point DTOs. The four-argument constructor
 * also passes the total count and the Pagination used, so callers can see how many items exist
 * beyond this page. The shorter constructors leave those values to the base class.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [Name("access_points_query")]
    public class AccessPointsQueryResponse : EntityPageItems<AccessPointDto>
    {
        public AccessPointsQueryResponse()
        {
        }

        public AccessPointsQueryResponse(AccessPointDto item) : base(item)
        {
        }

        public AccessPointsQueryResponse(IEnumerable<AccessPointDto> items) : base(items)
        {
        }

        public AccessPointsQueryResponse(IEnumerable<AccessPointDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
