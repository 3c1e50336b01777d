/*
 * Response for logical_devices_get_by_correlation_data: an unpaged EntityItems list of
 * LogicalDeviceDto records, built empty, from one device or from a sequence of devices.
 */
using System.Collections.Generic;
using Brivimex.Service.Sys2Dev.Dto;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_get_by_correlation_data")]
    public class LogicalDevicesGetByCorrelationDataResponse: EntityItems<LogicalDeviceDto>
    {
        #region Construction
        public LogicalDevicesGetByCorrelationDataResponse()
        {
        }

        public LogicalDevicesGetByCorrelationDataResponse(LogicalDeviceDto item)
            : base(item)
        {
        }

        public LogicalDevicesGetByCorrelationDataResponse(IEnumerable<LogicalDeviceDto> items)
            : base(items)
        {
        }
        #endregion
    }
}
