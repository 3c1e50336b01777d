using System.Collections.Generic;
using System.Linq;
using Brivimex.AccessPoint.Dto;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command response.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsModify"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsModify)]
    public class AccessPointsModifyResponse : EntityModifications<AccessPointDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsModifyResponse()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsModifyResponse(IEnumerable<AccessPointDto> current, IEnumerable<AccessPointDto> old)
        {
            // Current and old entries are matched by access point name, so names must identify an
            // access point uniquely. ToList stores the changes as a list rather than a lazy
            // sequence.
            Changes = GetChanges(current, old, x => x.Name).ToList();
        }
    }
}
