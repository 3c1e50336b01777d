/*
 * Argument payload for the logical_devices_get command: the device names to fetch are held by the
 * EntityNames base, and the payload is built empty, from one name or from a sequence of names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Service.Sys2Dev.Commands
{
    [Name("logical_devices_get")]
    public class LogicalDevicesGetArguments: EntityNames
    {
        #region Construction
        public LogicalDevicesGetArguments()
        {
        }

        public LogicalDevicesGetArguments(string name)
            : base(name)
        {
        }

        public LogicalDevicesGetArguments(IEnumerable<string> names)
            : base(names)
        {
        }
        #endregion
    }
}
