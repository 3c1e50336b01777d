/*
 * Event "state_changed" pairing the new and previous OutputLedState through the inherited Current
 * and Old members; without arguments neither is assigned.
 */
using Brivimex.LogicalDevice.States;
using Newtonsoft.Json;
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
    public class OutputLedStateChangedEvent : StateChangedEvent<OutputLedState>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputLedStateChangedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputLedStateChangedEvent(OutputLedState current, OutputLedState old)
        {
            // The argument order is (current, old), so the first value is the new LED state.
            this.Current = current;
            // Old receives the LED state being replaced.
            this.Old = old;
        }
    }
}
