/*
 * Defines the request and reply pair tagged logical_devices_unregister. The request identifies
 * devices only by name strings, while the reply carries full logical device records.
 */
using Brivimex.Service.Sys2Dev.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_unregister")]
    public class LogicalDevicesUnregisterArguments : EntityNames
    {
        public LogicalDevicesUnregisterArguments()
        {
        }

        /// <summary>
        /// One name or a sequence of names is handed unchanged to the base constructor.
        /// </summary>
        public LogicalDevicesUnregisterArguments(string name) : base(name)
        {
        }

        public LogicalDevicesUnregisterArguments(IEnumerable<string> names) : base(names)
        {
        }
    }

    [Name("logical_devices_unregister")]
    public class LogicalDevicesUnregisterResponse : EntityItems<LogicalDeviceDto>
    {
        /// <summary>
        /// Adds no setup beyond the base.
        /// </summary>
        public LogicalDevicesUnregisterResponse()
        {
        }

        public LogicalDevicesUnregisterResponse(LogicalDeviceDto item) : base(item)
        {
        }

        public LogicalDevicesUnregisterResponse(IEnumerable<LogicalDeviceDto> items) : base(items)
        {
        }
    }
}
