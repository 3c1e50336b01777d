/*
 * Event payload for logical_devices_modified: instead of a device list it holds Changes, a list
 * built by comparing current device records with their previous versions.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex.Service.Sys2Dev.Dto;

namespace Brivimex.Service.Sys2Dev.Events
{
    [Name("logical_devices_modified")]
    public class LogicalDevicesModifiedEvent: EntityModifications<LogicalDeviceDto>
    {
        #region Construction
        public LogicalDevicesModifiedEvent()
        {
        }

        public LogicalDevicesModifiedEvent(IEnumerable<LogicalDeviceDto> current, IEnumerable<LogicalDeviceDto> old)
        {
            // Name is passed as the key selector, so GetChanges pairs current and old records by
            // device name; ToList evaluates the result once at construction.
            Changes = GetChanges(current, old, x => x.Name).ToList();
        }
        #endregion
    }
}
