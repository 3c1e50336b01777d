/*
 * Defines the request and reply pair tagged logical_devices_query. The request carries a query
 * string with optional pagination, and the reply carries a page of logical device records.
 */
using Brivimex.Service.Sys2Dev.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_query")]
    public class LogicalDevicesQueryArguments : EntityQueryByString
    {
        public LogicalDevicesQueryArguments()
        {
        }

        /// <summary>
        /// Pagination defaults to null, so callers may pass only the query string. Both values go
        /// straight to the base constructor.
        /// </summary>
        public LogicalDevicesQueryArguments(string query, Pagination pagination = null) : base(query, pagination)
        {
        }
    }

    [Name("logical_devices_query")]
    public class LogicalDevicesQueryResponse : EntityPageItems<LogicalDeviceDto>
    {
        public LogicalDevicesQueryResponse()
        {
        }

        public LogicalDevicesQueryResponse(LogicalDeviceDto item) : base(item)
        {
        }

        public LogicalDevicesQueryResponse(IEnumerable<LogicalDeviceDto> items) : base(items)
        {
        }

        public LogicalDevicesQueryResponse(IEnumerable<LogicalDeviceDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
