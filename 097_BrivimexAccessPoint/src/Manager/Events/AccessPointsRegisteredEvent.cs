using Brivimex.AccessPoint.Dto;
using Brivimex.API.Events;
using Brivimex.Event;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Events
{
    /// <summary>
    /// The event that is raised when one or multiple <see cref="AccessPointDto"/> has been registered.
    /// </summary>
    /// <remarks>
    /// Notification: <see cref="AccessPointManagerBaseAPI.Events.AccessPointsRegistered"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Events.AccessPointsRegistered)]
    public class AccessPointsRegisteredEvent : EntityItems<AccessPointDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsRegisteredEvent()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsRegisteredEvent(IEnumerable<AccessPointDto> items) : base(items)
        {
        }
    }
}
