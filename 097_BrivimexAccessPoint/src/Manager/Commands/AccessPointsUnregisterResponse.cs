using Brivimex.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command response.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsUnregister"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsUnregister)]
    public class AccessPointsUnregisterResponse : EntityItems<AccessPointDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsUnregisterResponse()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsUnregisterResponse(AccessPointDto item) : base(item)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsUnregisterResponse(IEnumerable<AccessPointDto> items) : base(items)
        {
        }
    }
}
