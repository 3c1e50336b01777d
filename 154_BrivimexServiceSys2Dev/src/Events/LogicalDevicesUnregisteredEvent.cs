/*
 * Event payload for logical_devices_unregistered: an EntityItems list of full LogicalDeviceDto
 * records, the same payload type as registration, built empty, from one device or a sequence.
 */
using System.Collections.Generic;
using Brivimex.Service.Sys2Dev.Dto;

namespace Brivimex.Service.Sys2Dev.Events
{
    [Name("logical_devices_unregistered")]
    public class LogicalDevicesUnregisteredEvent: EntityItems<LogicalDeviceDto>
    {
        #region Construction

        public LogicalDevicesUnregisteredEvent()
        {
        }

        public LogicalDevicesUnregisteredEvent(LogicalDeviceDto item)
            : base(item)
        {
        }

        public LogicalDevicesUnregisteredEvent(IEnumerable<LogicalDeviceDto> items)
            : base(items)
        {
        }
        #endregion
    }
}
