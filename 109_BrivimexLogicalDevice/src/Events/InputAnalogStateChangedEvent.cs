/*
 * Event "state_changed" reporting an InputAnalogState transition through the inherited Current and
 * Old members; the parameterless constructor assigns neither.
 */
using Brivimex.LogicalDevice.States;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Data;
using Brivimex.API.Events;
using Brivimex.API;
using NodaTime;

namespace Brivimex.LogicalDevice.Events
{
    /// <summary>
    /// State changing event.
    /// </summary>
    [Name("state_changed")]
    public class InputAnalogStateChangedEvent : StateChangedEvent<InputAnalogState>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InputAnalogStateChangedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public InputAnalogStateChangedEvent(InputAnalogState current, InputAnalogState old)
        {
            // The constructor's order is (current, old), so the first argument becomes the
            // reported new state.
            this.Current = current;
            // The earlier state goes to Old for comparison with Current.
            this.Old = old;
        }
    }
}
