/*
 * Two access points are equal when both Id and Type match, which lets Employee.GetDevBinds drop a
 * point that is reached through several levels.
 */
using System.Collections.Generic;

namespace RunModule.DeviceProtocol
{
    class AccessPointComparer : IEqualityComparer<dralaria.brivirio.module.services.AccessPoint>
    {
        public bool Equals(dralaria.brivirio.module.services.AccessPoint x, dralaria.brivirio.module.services.AccessPoint y)
        {
            if ((object)x == (object)y) return true;
            return x.Id == y.Id && x.Type == y.Type;
        }

        public int GetHashCode(dralaria.brivirio.module.services.AccessPoint obj)
        {
            // XOR of the Id and Type hashes gives equal pairs equal hash codes, which matches
            // Equals.
            return obj.Id.GetHashCode() ^ obj.Type.GetHashCode();
        }
    }
}
