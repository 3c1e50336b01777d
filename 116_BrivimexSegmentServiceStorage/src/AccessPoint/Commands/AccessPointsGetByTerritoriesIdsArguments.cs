/*
 * Request for access_points_get_by_territories_ids. It has the same shape and constructors as
 * AccessPointsGetArguments and differs from it only in its NameAttribute value.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_get_by_territories_ids")]
    public class AccessPointsGetByTerritoriesIdsArguments : EntityIDs<string>
    {
        public AccessPointsGetByTerritoriesIdsArguments() : base() { }

        public AccessPointsGetByTerritoriesIdsArguments(string id) : base(id) { }

        public AccessPointsGetByTerritoriesIdsArguments(IEnumerable<string> ids) : base(ids) { }
    }
}
