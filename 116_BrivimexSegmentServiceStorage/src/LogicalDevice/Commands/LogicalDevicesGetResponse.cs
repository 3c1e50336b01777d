/*
 * Reply to logical_devices_get, built from a single LogicalDeviceDto or a sequence of them and
 * stored by the EntityItems base.
 */
using Brivimex.Segment.Service.Storage.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesGetResponse : EntityItems<LogicalDeviceDto>
    {
        public const string Name = "logical_devices_get";

        public LogicalDevicesGetResponse() { }

        public LogicalDevicesGetResponse(LogicalDeviceDto item) : base(item)
        { }

        public LogicalDevicesGetResponse(IEnumerable<LogicalDeviceDto> items) : base(items)
        { }
    }
}
