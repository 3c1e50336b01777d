/*
 * Response for logical_devices_get: an unpaged EntityItems list of full LogicalDeviceDto records,
 * built empty, from one device or from a sequence of devices.
 */
using System.Collections.Generic;
using Brivimex.Service.Sys2Dev.Dto;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_get")]
    public class LogicalDevicesGetResponse: EntityItems<LogicalDeviceDto>
    {
        #region Construction
        public LogicalDevicesGetResponse()
        {
        }

        public LogicalDevicesGetResponse(LogicalDeviceDto item)
            : base(item)
        {
        }

        public LogicalDevicesGetResponse(IEnumerable<LogicalDeviceDto> items)
            : base(items)
        {
        }
        #endregion
    }
}
