/*
 * Event "state_changed" pairing the new and previous DeviceState through the inherited Current and
 * Old members; without arguments both stay unassigned.
 */
using Brivimex.API.Events;
using Brivimex.LogicalDevice.States;
using NodaTime;
using Brivimex.API;

namespace Brivimex.LogicalDevice.Events
{
    /// <summary>
    /// State changing event.
    /// </summary>
    [Name("state_changed")]
    public class DeviceStateChangedEvent : StateChangedEvent<DeviceState>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DeviceStateChangedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DeviceStateChangedEvent(DeviceState current, DeviceState old)
        {
            // The first argument is the new state, so callers must keep this order.
            this.Current = current;
            // The second argument is the replaced state.
            this.Old = old;
        }
    }
}
