/*
 * Arguments for the QL form of the logical device query, built on EntityQueryQl with
 * LogicalDeviceFilter.
 */
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.LogicalDevice.Filters;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesQueryQlArguments : EntityQueryQl<LogicalDeviceFilter>
    {
        public const string Name = "logical_devices_query_ql";

        public LogicalDevicesQueryQlArguments() { }

        /// <summary>
        /// Pagination, sort, filter and field set go straight to the base constructor in that
        /// order.
        /// </summary>
        public LogicalDevicesQueryQlArguments(Pagination pagination, Sort sort, LogicalDeviceFilter filter, string fieldSet)
            : base(pagination, sort, filter, fieldSet)
        { }
    }
}
