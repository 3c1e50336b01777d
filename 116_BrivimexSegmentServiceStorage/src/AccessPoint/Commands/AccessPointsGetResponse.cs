/*
 * Response for access_points_get, holding full AccessPointDto items; the constructors forward
 * none, one or many items to the EntityItems base.
 */
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_get")]
    public class AccessPointsGetResponse : EntityItems<AccessPointDto>
    {
        public AccessPointsGetResponse() : base()
        {
        }

        public AccessPointsGetResponse(AccessPointDto item) : base(item)
        {
        }

        public AccessPointsGetResponse(IEnumerable<AccessPointDto> items) : base(items)
        {
        }
    }
}
