/*
 * Response for access_points_register, returning full access point DTOs. AccessPointDto here comes
 * from Brivimex.AccessPoint.Dto, the only Dto namespace this file imports.
 */
using System.Collections.Generic;
using Brivimex.AccessPoint.Dto;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [Name("access_points_register")]
    public class AccessPointsRegisterResponse : EntityItems<AccessPointDto>
    {
        public AccessPointsRegisterResponse()
        {
        }

        public AccessPointsRegisterResponse(AccessPointDto item) : base(item)
        {
        }

        public AccessPointsRegisterResponse(IEnumerable<AccessPointDto> items) : base(items)
        {
        }
    }
}
