/*
 * Arguments for access_points_register: a batch of AccessPointRegisterDto items. The batch can be
 * built empty, from a single item or from a sequence, and EntityItems stores the items.
 */
using System.Collections.Generic;
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [Name("access_points_register")]
    public class AccessPointsRegisterArguments : EntityItems<AccessPointRegisterDto>
    {
        public AccessPointsRegisterArguments()
        {
        }

        public AccessPointsRegisterArguments(AccessPointRegisterDto item) : base(item)
        {
        }

        public AccessPointsRegisterArguments(IEnumerable<AccessPointRegisterDto> items) : base(items)
        {
        }
    }
}
