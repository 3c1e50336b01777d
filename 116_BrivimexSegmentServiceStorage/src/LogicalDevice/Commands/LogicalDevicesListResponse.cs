/*
 * Paged reply to the list command, holding LogicalDeviceDigestDto summaries in the EntityPageItems
 * base.
 */
using Brivimex.Segment.Service.Storage.LogicalDevice.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesListResponse : EntityPageItems<LogicalDeviceDigestDto>
    {
        public const string Name = "logical_devices_list";

        public LogicalDevicesListResponse() { }

        public LogicalDevicesListResponse(LogicalDeviceDigestDto item) : base(item)
        { }

        public LogicalDevicesListResponse(IEnumerable<LogicalDeviceDigestDto> items) : base(items)
        { }

        /// <summary>
        /// Hands items, totalCount and pagination to the base together, whereas the single-item and
        /// many-item constructors pass no count or pagination.
        /// </summary>
        public LogicalDevicesListResponse(IEnumerable<LogicalDeviceDigestDto> items, int totalCount, Pagination pagination)
            : base(items, totalCount, pagination)
        { }
    }
}
