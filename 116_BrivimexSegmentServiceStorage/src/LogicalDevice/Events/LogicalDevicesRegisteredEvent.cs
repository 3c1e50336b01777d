/*
 * Event announcing newly registered logical devices, carrying one LogicalDeviceDto or many through
 * the EntityItems base under the name logical_devices_registered.
 */
using Brivimex.Segment.Service.Storage.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Events
{
    [Name(Name)]
    public class LogicalDevicesRegisteredEvent : EntityItems<LogicalDeviceDto>
    {
        public const string Name = "logical_devices_registered";

        public LogicalDevicesRegisteredEvent() { }

        public LogicalDevicesRegisteredEvent(LogicalDeviceDto item) : base(item)
        { }

        public LogicalDevicesRegisteredEvent(IEnumerable<LogicalDeviceDto> items) : base(items)
        { }
    }
}
