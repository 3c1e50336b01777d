using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The command arguments.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsUnregister"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsUnregister)]
    public class AccessPointsUnregisterArguments : EntityNames
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsUnregisterArguments()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsUnregisterArguments(string name) : base(name)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsUnregisterArguments(IEnumerable<string> names) : base(names)
        {
        }
    }
}
