using Brivimex.API.Events;
using Brivimex.AccessPoint.States;

namespace Brivimex.AccessPoint.Events
{
    /// <summary>
    /// The event that is raised when the <see cref="AccessPointGatewayState"/> of an access point has been changed.
    /// </summary>
    [Name("state_changed")]
    public class AccessPointGatewayStateChangedEvent : StateChangedEvent<AccessPointGatewayState>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointGatewayStateChangedEvent()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointGatewayStateChangedEvent(AccessPointGatewayState current, AccessPointGatewayState old) : base(current, old)
        {
        }
    }
}
