/*
 * Arguments for access_points_unregister. They carry only the string IDs of access points, given
 * singly or as a sequence, not whole DTOs.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [Name("access_points_unregister")]
    public class AccessPointsUnregisterArguments : EntityIDs<string>
    {
        public AccessPointsUnregisterArguments()
        {
        }

        public AccessPointsUnregisterArguments(string id) : base(id)
        {
        }

        public AccessPointsUnregisterArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }
}
