/*
 * Event announcing deleted logical devices, holding LogicalDeviceDto records through the
 * EntityItems base under the name logical_devices_deleted; it can be built empty, from one item or
 * from many.
 */
using Brivimex.Segment.Service.Storage.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Events
{
    [Name(Name)]
    public class LogicalDevicesDeletedEvent : EntityItems<LogicalDeviceDto>
    {
        public const string Name = "logical_devices_deleted";
        public LogicalDevicesDeletedEvent() { }
        public LogicalDevicesDeletedEvent(LogicalDeviceDto item) : base(item) { }
        public LogicalDevicesDeletedEvent(IEnumerable<LogicalDeviceDto> items) : base(items) { }
    }
}
