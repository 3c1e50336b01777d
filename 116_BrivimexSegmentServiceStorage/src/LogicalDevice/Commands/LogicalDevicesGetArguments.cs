/*
 * Arguments for fetching logical devices by string id, one or many, stored by the EntityIDs base
 * under the command name logical_devices_get.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesGetArguments : EntityIDs<string>
    {
        public const string Name = "logical_devices_get";

        public LogicalDevicesGetArguments() { }

        public LogicalDevicesGetArguments(string id) : base(id)
        { }

        public LogicalDevicesGetArguments(IEnumerable<string> ids) : base(ids)
        { }
    }
}
