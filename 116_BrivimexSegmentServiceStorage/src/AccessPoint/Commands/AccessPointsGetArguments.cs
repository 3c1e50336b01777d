/*
 * Request for access_points_get: string ids held by the EntityIDs base, built empty, from a single
 * id or from a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_points_get")]
    public class AccessPointsGetArguments : EntityIDs<string>
    {
        public AccessPointsGetArguments() : base() { }

        public AccessPointsGetArguments(string id) : base(id) { }

        public AccessPointsGetArguments(IEnumerable<string> ids) : base(ids) { }
    }
}
