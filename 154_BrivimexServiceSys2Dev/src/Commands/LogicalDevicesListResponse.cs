/*
 * Response for logical_devices_list, returning LogicalDeviceDigestDto summaries rather than
 * LogicalDeviceDto through the EntityPageItems base.
 */
using System.Collections.Generic;
using Brivimex.Service.Sys2Dev.Dto;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_list")]
    public class LogicalDevicesListResponse: EntityPageItems<LogicalDeviceDigestDto>
    {
        #region Construction
        public LogicalDevicesListResponse()
        {
        }

        public LogicalDevicesListResponse(LogicalDeviceDigestDto item)
            : base(item)
        {
        }

        public LogicalDevicesListResponse(IEnumerable<LogicalDeviceDigestDto> items)
            : base(items)
        {
        }

        /// <summary>
        /// Paged overload: forwards the page items, the total number of devices and the requesting
        /// Pagination to the base.
        /// </summary>
        public LogicalDevicesListResponse(IEnumerable<LogicalDeviceDigestDto> items, int totalCount, Pagination pagination)
            : base(items, totalCount, pagination)
        {
        }
        #endregion
    }
}
