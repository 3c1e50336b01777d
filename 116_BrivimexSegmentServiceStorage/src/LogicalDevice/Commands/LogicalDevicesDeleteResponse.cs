/*
 * Response to the delete command, returning logical device records through the EntityItems base;
 * its Name matches the arguments class, so request and reply share one command name.
 */
using Brivimex.Segment.Service.Storage.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesDeleteResponse : EntityItems<LogicalDeviceDto>
    {
        public const string Name = "logical_devices_delete";

        public LogicalDevicesDeleteResponse() { }

        public LogicalDevicesDeleteResponse(LogicalDeviceDto item) : base(item)
        { }

        public LogicalDevicesDeleteResponse(IEnumerable<LogicalDeviceDto> items) : base(items)
        { }
    }
}
