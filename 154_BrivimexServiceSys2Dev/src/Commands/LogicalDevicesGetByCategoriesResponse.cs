/*
 * Response for logical_devices_get_by_categories, carrying full LogicalDeviceDto records through
 * the EntityPageItems base, so it can hold a bare list or a page with totals.
 */
using System.Collections.Generic;
using Brivimex.Service.Sys2Dev.Dto;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_get_by_categories")]
    public class LogicalDevicesGetByCategoriesResponse: EntityPageItems<LogicalDeviceDto>
    {
        #region Construction
        public LogicalDevicesGetByCategoriesResponse()
        {
        }

        public LogicalDevicesGetByCategoriesResponse(LogicalDeviceDto item)
            : base(item)
        {
        }

        public LogicalDevicesGetByCategoriesResponse(IEnumerable<LogicalDeviceDto> items)
            : base(items)
        {
        }

        /// <summary>
        /// Paged overload: forwards the page of items, the total count and the Pagination that
        /// selected the page, all to the base.
        /// </summary>
        public LogicalDevicesGetByCategoriesResponse(IEnumerable<LogicalDeviceDto> items, int totalCount, Pagination pagination)
            : base(items, totalCount, pagination)
        {
        }
        #endregion
    }
}
