using Brivimex.AccessPoint.Dto;
using Brivimex.API.Events;
using Brivimex.Event;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Events
{
    /// <summary>
    /// The event that is raised when one or multiple <see cref="AccessPointDto"/>s have been unregistered.
    /// </summary>
    /// <remarks>
    /// Notification: <see cref="AccessPointManagerBaseAPI.Events.AccessPointsUnregistered"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Events.AccessPointsUnregistered)]
    public class AccessPointsUnregisteredEvent : EntityItems<AccessPointDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsUnregisteredEvent()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsUnregisteredEvent(IEnumerable<AccessPointDto> items) : base(items)
        {
        }
    }
}
