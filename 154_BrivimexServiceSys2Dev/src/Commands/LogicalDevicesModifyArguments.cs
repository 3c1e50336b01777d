/*
 * Argument payload for logical_devices_modify: an EntityItems list of LogicalDeviceMutationDto
 * edits, each naming the device it changes, passed as one item or a sequence.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Service.Sys2Dev.Dto;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_modify")]
    public class LogicalDevicesModifyArguments : EntityItems<LogicalDeviceMutationDto>
    {
        #region Construction
        public LogicalDevicesModifyArguments()
        {
        }

        public LogicalDevicesModifyArguments(LogicalDeviceMutationDto item) 
            : base(item)
        {
        }

        public LogicalDevicesModifyArguments(IEnumerable<LogicalDeviceMutationDto> items)
            : base(items)
        {
        }
        #endregion
    }
}
