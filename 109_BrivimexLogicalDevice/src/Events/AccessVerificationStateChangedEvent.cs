/*
 * Event "state_changed" carrying the new and previous AccessVerificationState in Current and Old,
 * members inherited from StateChangedEvent; the parameterless constructor leaves both unassigned.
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
    public class AccessVerificationStateChangedEvent : StateChangedEvent<AccessVerificationState>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AccessVerificationStateChangedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AccessVerificationStateChangedEvent(AccessVerificationState current, AccessVerificationState old)
        {
            // Argument order is (current, old); swapping them would report the change backwards.
            this.Current = current;
            // Old holds the state being replaced.
            this.Old = old;
        }
    }
}
