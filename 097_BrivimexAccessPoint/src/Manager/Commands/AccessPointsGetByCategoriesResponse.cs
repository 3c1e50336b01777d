/*
 * Carries the result of the access_points_get_by_categories command as full AccessPointDto items
 * in a paged container. The Name attribute binds it to that command constant, and each constructor
 * only forwards its items, and optionally a total count and a Pagination, to the EntityPageItems
 * base.
 */
using Brivimex.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command response.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsGetByCategories"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsGetByCategories)]
    public class AccessPointsGetByCategoriesResponse : EntityPageItems<AccessPointDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetByCategoriesResponse()
        {
        }

        /// <summary>
        /// Builds a response from one access point; no total count or pagination is passed here, so
        /// those are left to the base constructor.
        /// </summary>
        public AccessPointsGetByCategoriesResponse(AccessPointDto item) : base(item)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetByCategoriesResponse(IEnumerable<AccessPointDto> items) : base(items)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsGetByCategoriesResponse(IEnumerable<AccessPointDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
