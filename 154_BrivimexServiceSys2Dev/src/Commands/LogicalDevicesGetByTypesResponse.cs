/*
 * Response for logical_devices_get_by_types, carrying full LogicalDeviceDto records through
 * EntityPageItems, either as a bare list or as one page with a total count.
 */
using System.Collections.Generic;
using Brivimex.Service.Sys2Dev.Dto;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_get_by_types")]
    public class LogicalDevicesGetByTypesResponse: EntityPageItems<LogicalDeviceDto>
    {
        #region Construction
        public LogicalDevicesGetByTypesResponse()
        {
        }

        public LogicalDevicesGetByTypesResponse(LogicalDeviceDto item)
            : base(item)
        {
        }

        public LogicalDevicesGetByTypesResponse(IEnumerable<LogicalDeviceDto> items)
            : base(items)
        {
        }

        /// <summary>
        /// Paged overload: hands the page items, the total count and the requesting Pagination to
        /// the base unchanged.
        /// </summary>
        public LogicalDevicesGetByTypesResponse(IEnumerable<LogicalDeviceDto> items, int totalCount, Pagination pagination)
            : base(items, totalCount, pagination)
        {
        }
        #endregion
    }
}
