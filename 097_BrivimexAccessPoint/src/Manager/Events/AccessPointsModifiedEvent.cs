using Brivimex.AccessPoint.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.AccessPoint.Manager.Events
{
    /// <summary>
    /// The event that is raised when one or multiple <see cref="AccessPointDto"/>s have been modified.
    /// </summary>
    /// <remarks>
    /// Notification: <see cref="AccessPointManagerBaseAPI.Events.AccessPointsModified"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Events.AccessPointsModified)]
    public class AccessPointsModifiedEvent : EntityModifications<AccessPointDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsModifiedEvent()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsModifiedEvent(IEnumerable<AccessPointDto> current, IEnumerable<AccessPointDto> old)
        {
            // Pairs current and old access points by name, the same key the modify response uses,
            // so this event and that command response report changes in the same way.
            Changes = GetChanges(current, old, x => x.Name).ToList();
        }
    }
}
