/*
 * Paged reply to logical_devices_query_ql, holding LogicalDeviceDtoQl items in the EntityPageItems
 * base.
 */
using Brivimex.Segment.Service.Storage.LogicalDevice.DtoQl;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesQueryQlResponse : EntityPageItems<LogicalDeviceDtoQl>
    {
        public const string Name = "logical_devices_query_ql";

        public LogicalDevicesQueryQlResponse() { }

        public LogicalDevicesQueryQlResponse(LogicalDeviceDtoQl item) : base(item)
        { }

        public LogicalDevicesQueryQlResponse(IEnumerable<LogicalDeviceDtoQl> items) : base(items)
        { }

        /// <summary>
        /// The only constructor that also records a total count and the pagination; the shorter
        /// ones pass items alone.
        /// </summary>
        public LogicalDevicesQueryQlResponse(IEnumerable<LogicalDeviceDtoQl> items, int totalCount, Pagination pagination)
            : base(items, totalCount, pagination)
        { }
    }
}
