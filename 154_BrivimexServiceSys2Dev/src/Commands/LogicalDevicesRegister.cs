/*
 * Defines the request and reply pair tagged logical_devices_register. The request holds
 * registration records and the reply holds logical device records, so the two sides use different
 * record types.
 */
using Brivimex.Service.Sys2Dev.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_register")]
    public class LogicalDevicesRegisterArguments : EntityItems<LogicalDeviceRegisterDto>
    {
        public LogicalDevicesRegisterArguments()
        {
        }

        /// <summary>
        /// The single-item and sequence constructors both hand off to the base class, so callers
        /// can register one device or many.
        /// </summary>
        public LogicalDevicesRegisterArguments(LogicalDeviceRegisterDto item) : base(item)
        {
        }

        public LogicalDevicesRegisterArguments(IEnumerable<LogicalDeviceRegisterDto> items) : base(items)
        {
        }
    }

    [Name("logical_devices_register")]
    public class LogicalDevicesRegisterResponse : EntityItems<LogicalDeviceDto>
    {
        public LogicalDevicesRegisterResponse()
        {
        }

        public LogicalDevicesRegisterResponse(LogicalDeviceDto item) : base(item)
        {
        }

        public LogicalDevicesRegisterResponse(IEnumerable<LogicalDeviceDto> items) : base(items)
        {
        }
    }
}
