/*
 * Query arguments for logical devices, typed to LogicalDeviceFilter through EntityQuery; the class
 * adds only the command name.
 */
using Brivimex.Segment.Service.Storage.LogicalDevice.Filters;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesQueryArguments : EntityQuery<LogicalDeviceFilter>
    {
        public const string Name = "logical_devices_query";

        public LogicalDevicesQueryArguments() { }
    }
}
