/*
 * Event payload for logical_devices_registered: an EntityItems list of the full LogicalDeviceDto
 * records, built empty, from one device or from a sequence.
 */
using System.Collections.Generic;
using Brivimex.Service.Sys2Dev.Dto;

namespace Brivimex.Service.Sys2Dev.Events
{
    [Name("logical_devices_registered")]
    public class LogicalDevicesRegisteredEvent: EntityItems<LogicalDeviceDto>
    {
        #region Construction

        public LogicalDevicesRegisteredEvent()
        {
        }

        public LogicalDevicesRegisteredEvent(LogicalDeviceDto item)
            : base(item)
        {
        }

        public LogicalDevicesRegisteredEvent(IEnumerable<LogicalDeviceDto> items)
            : base(items)
        {
        }
        #endregion
    }
}
