/*
 * Event "state_changed" carrying the new and previous OutputLogicalState in the inherited Current
 * and Old members; the parameterless constructor assigns neither.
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
    public class OutputLogicalStateChangedEvent : StateChangedEvent<OutputLogicalState>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputLogicalStateChangedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputLogicalStateChangedEvent(OutputLogicalState current, OutputLogicalState old)
        {
            // The first argument becomes the new state; swapping the arguments would report the
            // transition backwards.
            this.Current = current;
            // Old holds the state that was replaced.
            this.Old = old;
        }
    }
}
