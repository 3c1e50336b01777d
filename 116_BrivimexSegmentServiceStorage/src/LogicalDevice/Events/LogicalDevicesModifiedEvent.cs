/*
 * Event listing changes between current and old logical device records, computed by the inherited
 * GetChanges.
 */
using Brivimex.Segment.Service.Storage.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Events
{
    [Name(Name)]
    public class LogicalDevicesModifiedEvent : EntityModifications<LogicalDeviceDto>
    {
        public const string Name = "logical_devices_modified";

        public LogicalDevicesModifiedEvent() { }

        public LogicalDevicesModifiedEvent(
            IEnumerable<LogicalDeviceDto> current,
            IEnumerable<LogicalDeviceDto> old)
        {
            // Keys the comparison on Endpoint rather than on an id, unlike the identifier event;
            // ToList evaluates it at once.
            Changes = GetChanges(current, old, x => x.Endpoint).ToList();
        }
    }
}
