/*
 * Response for access_points_unregister. It returns access point DTOs instead of the IDs sent in
 * the arguments, and it shares its Name value with the arguments class, as the register pair does.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [Name("access_points_unregister")]
    public class AccessPointsUnregisterResponse : EntityItems<AccessPointDto>
    {
        public AccessPointsUnregisterResponse()
        {
        }

        public AccessPointsUnregisterResponse(AccessPointDto item) : base(item)
        {
        }

        public AccessPointsUnregisterResponse(IEnumerable<AccessPointDto> items) : base(items)
        {
        }
    }
}
