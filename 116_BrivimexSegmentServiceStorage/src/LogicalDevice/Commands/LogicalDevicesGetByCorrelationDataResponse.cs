/*
 * Reply to the correlation-data lookup; unlike the other logical device responses it holds
 * DeviceDto items from the Device namespace, stored by the EntityItems base under the same command
 * name.
 */
using Brivimex.Segment.Service.Storage.Device.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesGetByCorrelationDataResponse : EntityItems<DeviceDto>
    {
        public const string Name = "logical_devices_get_by_correlation_data";

        public LogicalDevicesGetByCorrelationDataResponse() { }

        public LogicalDevicesGetByCorrelationDataResponse(DeviceDto item) : base(item)
        {
        }

        public LogicalDevicesGetByCorrelationDataResponse(IEnumerable<DeviceDto> items) : base(items)
        {
        }
    }
}
