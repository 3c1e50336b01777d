/*
 * Arguments for the orphaned-by-node-names command: a set of node names.
 */
using Brivimex.Segment.Service.Storage.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesOrphanedByNodeNamesArguments
    {
        public const string Name = "logical_devices_orphaned_by_node_names";
        /// <summary>
        /// Carries no JsonProperty attribute, so the serializer's default naming applies to it.
        /// </summary>
        public HashSet<string> NodeNames { get; set; }

    }
}
