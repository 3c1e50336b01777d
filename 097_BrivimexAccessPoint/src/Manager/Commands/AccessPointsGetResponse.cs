using Brivimex.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command response.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsGet"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsGet)]
    public class AccessPointsGetResponse : EntityItems<AccessPointDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetResponse()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetResponse(IEnumerable<AccessPointDto> items) : base(items)
        {
        }
    }
}
