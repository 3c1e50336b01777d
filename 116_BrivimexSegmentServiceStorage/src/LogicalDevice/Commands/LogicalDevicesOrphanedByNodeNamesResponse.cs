/*
 * Reply to the orphaned-by-node-names command, holding LogicalDeviceDto records through the
 * EntityItems base; one item or a sequence may be given, and the command name matches the
 * arguments class.
 */
using Brivimex.Segment.Service.Storage.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesOrphanedByNodeNamesResponse : EntityItems<LogicalDeviceDto>
    {
        public const string Name = "logical_devices_orphaned_by_node_names";

        public LogicalDevicesOrphanedByNodeNamesResponse() { }

        public LogicalDevicesOrphanedByNodeNamesResponse(LogicalDeviceDto item) : base(item)
        {
        }

        public LogicalDevicesOrphanedByNodeNamesResponse(IEnumerable<LogicalDeviceDto> items)
            : base(items)
        {
        }
    }
}
