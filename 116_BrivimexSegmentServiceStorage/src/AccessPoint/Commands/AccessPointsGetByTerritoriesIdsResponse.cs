/*
 * Response for access_points_get_by_territories_ids. Each item is an
 * AccessPointWithTerritoriesDto, which is a full AccessPointDto plus a territories list, and the
 * constructors forward none, one or many items to EntityItems.
 */
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_get_by_territories_ids")]
    public class AccessPointsGetByTerritoriesIdsResponse : EntityItems<AccessPointWithTerritoriesDto>
    {
        public AccessPointsGetByTerritoriesIdsResponse() : base()
        {
        }

        public AccessPointsGetByTerritoriesIdsResponse(AccessPointWithTerritoriesDto item) : base(item)
        {
        }

        public AccessPointsGetByTerritoriesIdsResponse(IEnumerable<AccessPointWithTerritoriesDto> items) : base(items)
        {
        }
    }
}
