/*
 * Carries the result of the access_points_list command as AccessPointDigestDto items rather than
 * full AccessPointDto items, in a paged container. Each constructor only forwards its items, and
 * optionally a total count and a Pagination, to the EntityPageItems base.
 */
using Brivimex.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command response.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsList"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsList)]
    public class AccessPointsListResponse : EntityPageItems<AccessPointDigestDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsListResponse()
        {
        }

        /// <summary>
        /// Builds a response from one digest; no total count or pagination is passed here, so those
        /// are left to the base constructor.
        /// </summary>
        public AccessPointsListResponse(AccessPointDigestDto item) : base(item)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsListResponse(IEnumerable<AccessPointDigestDto> items) : base(items)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsListResponse(IEnumerable<AccessPointDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
