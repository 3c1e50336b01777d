/*
 * Paged reply to logical_devices_query carrying full LogicalDeviceDto records, while the QL
 * variant carries LogicalDeviceDtoQl and the list variant carries digests.
 */
using Brivimex.Segment.Service.Storage.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesQueryResponse : EntityPageItems<LogicalDeviceDto>
    {
        public const string Name = "logical_devices_query";

        public LogicalDevicesQueryResponse() { }

        public LogicalDevicesQueryResponse(LogicalDeviceDto item) : base(item)
        { }

        public LogicalDevicesQueryResponse(IEnumerable<LogicalDeviceDto> items) : base(items)
        { }

        /// <summary>
        /// Use this constructor when the reply must carry totalCount and pagination along with the
        /// page.
        /// </summary>
        public LogicalDevicesQueryResponse(IEnumerable<LogicalDeviceDto> items, int totalCount, Pagination pagination)
            : base(items, totalCount, pagination)
        { }
    }
}
