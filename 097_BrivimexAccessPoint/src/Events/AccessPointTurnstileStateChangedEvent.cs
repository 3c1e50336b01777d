using Brivimex.API.Events;
using Brivimex.AccessPoint.States;

namespace Brivimex.AccessPoint.Events
{
    /// <summary>
    /// The event that is raised when the <see cref="AccessPointTurnstileState"/> of an access point has been changed.
    /// </summary>
    [Name("state_changed")]
    public class AccessPointTurnstileStateChangedEvent : StateChangedEvent<AccessPointTurnstileState>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointTurnstileStateChangedEvent()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointTurnstileStateChangedEvent(AccessPointTurnstileState current, AccessPointTurnstileState old) : base(current, old)
        {
        }
    }
}
