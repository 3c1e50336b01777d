using Brivimex.API.Events;
using Brivimex.AccessPoint.States;

namespace Brivimex.AccessPoint.Events
{
    /// <summary>
    /// The event that is raised when the <see cref="AccessPointDoorState"/> of an access point has been changed.
    /// </summary>
    [Name("state_changed")]
    public class AccessPointDoorStateChangedEvent : StateChangedEvent<AccessPointDoorState>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointDoorStateChangedEvent()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointDoorStateChangedEvent(AccessPointDoorState current, AccessPointDoorState old) : base(current, old)
        {
        }
    }
}
