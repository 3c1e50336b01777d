/*
 * Response for access_points_delete_by_node_names that returns full AccessPointDto items rather
 * than digests; its three constructors pass none, one or many items to EntityItems.
 */
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_delete_by_node_names")]
    public class AccessPointsDeleteByNodeNamesResponse : EntityItems<AccessPointDto>
    {
        public AccessPointsDeleteByNodeNamesResponse() : base()
        {
        }

        public AccessPointsDeleteByNodeNamesResponse(AccessPointDto item) : base(item)
        {
        }

        public AccessPointsDeleteByNodeNamesResponse(IEnumerable<AccessPointDto> items) : base(items)
        {
        }
    }
}
