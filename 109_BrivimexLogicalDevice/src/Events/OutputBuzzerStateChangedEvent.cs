/*
 * Event "state_changed" carrying the new and previous OutputBuzzerState in the inherited Current
 * and Old members; the parameterless constructor leaves both unassigned.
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
    public class OutputBuzzerStateChangedEvent : StateChangedEvent<OutputBuzzerState>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputBuzzerStateChangedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputBuzzerStateChangedEvent(OutputBuzzerState current, OutputBuzzerState old)
        {
            // The first argument is the new state; swapping the arguments inverts the change.
            this.Current = current;
            // Old keeps the state that was replaced.
            this.Old = old;
        }
    }
}
