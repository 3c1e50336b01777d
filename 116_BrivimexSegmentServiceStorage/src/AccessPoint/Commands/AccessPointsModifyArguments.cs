/*
 * Request for access_points_modify: an EntityItems list of AccessPointModifyDto, each a mutation
 * carrying a required id. It can be built empty, from one item or from many.
 */
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_modify")]
    public class AccessPointsModifyArguments : EntityItems<AccessPointModifyDto>
    {
        public AccessPointsModifyArguments() : base()
        {
        }

        public AccessPointsModifyArguments(AccessPointModifyDto item) : base(item)
        {
        }

        public AccessPointsModifyArguments(IEnumerable<AccessPointModifyDto> items) : base(items)
        {
        }
    }
}
