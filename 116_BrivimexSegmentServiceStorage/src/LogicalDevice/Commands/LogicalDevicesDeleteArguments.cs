/*
 * Command arguments naming logical devices to delete by string id; the EntityIDs base holds the
 * ids, and the command name matches the one on the delete response.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.LogicalDevice.Commands
{
    [Name(Name)]
    public class LogicalDevicesDeleteArguments : EntityIDs<string>
    {
        public const string Name = "logical_devices_delete";

        public LogicalDevicesDeleteArguments() { }

        public LogicalDevicesDeleteArguments(string id) : base(id)
        { }

        public LogicalDevicesDeleteArguments(IEnumerable<string> ids) : base(ids)
        { }
    }
}
