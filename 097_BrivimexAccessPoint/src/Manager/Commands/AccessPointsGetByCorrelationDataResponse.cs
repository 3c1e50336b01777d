using Brivimex.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command response.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsGetByCorrelationData"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsGetByCorrelationData)]
    public class AccessPointsGetByCorrelationDataResponse : EntityItems<AccessPointDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetByCorrelationDataResponse()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetByCorrelationDataResponse(IEnumerable<AccessPointDto> items) : base(items)
        {
        }
    }
}
