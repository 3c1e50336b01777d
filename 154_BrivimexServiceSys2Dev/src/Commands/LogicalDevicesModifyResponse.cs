/*
 * Builds the logical-device modification response from a current and an old set of device records.
 */
using Brivimex.Service.Sys2Dev.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_modify")]
    public class LogicalDevicesModifyResponse : EntityModifications<LogicalDeviceDto>
    {
        public LogicalDevicesModifyResponse()
        {

        }

        /// <summary>
        /// GetChanges gets both sets and a selector that reads each device's Name. ToList stores
        /// its result in Changes as a list.
        /// </summary>
        public LogicalDevicesModifyResponse(IEnumerable<LogicalDeviceDto> current, IEnumerable<LogicalDeviceDto> old) =>
            Changes = GetChanges(current, old, x => x.Name).ToList();
    }
}
