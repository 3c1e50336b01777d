using Brivimex.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command response.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsQuery"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsQuery)]
    public class AccessPointsQueryResponse : EntityPageItems<AccessPointDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsQueryResponse()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsQueryResponse(AccessPointDto item) : base(item)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsQueryResponse(IEnumerable<AccessPointDto> items) : base(items)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsQueryResponse(IEnumerable<AccessPointDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
