/*
 * Response for access_points_list, holding AccessPointDigestDto items in an EntityPageItems page.
 * The four-argument constructor also hands totalCount and the Pagination through to the base,
 * while the other constructors pass only items.
 */
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_list")]
    public class AccessPointsListResponse : EntityPageItems<AccessPointDigestDto>
    {
        public AccessPointsListResponse() : base() { }

        public AccessPointsListResponse(AccessPointDigestDto item) : base(item) { }

        public AccessPointsListResponse(IEnumerable<AccessPointDigestDto> items) : base(items) { }

        public AccessPointsListResponse(IEnumerable<AccessPointDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }
    }
}
