using Brivimex.LogicalDevice.States;
using Newtonsoft.Json;
using Brivimex.Data;
using Brivimex.API.Events;
using Brivimex.API;
using NodaTime;
using System;

namespace Brivimex.LogicalDevice.Events
{
    /// <summary>
    /// Event of was being active a time interval.
    /// </summary>
    [Name("was_active_for")]
    public class InputLogicalWasActiveForEvent
    {
        /// <summary>
        /// The time interval of being active.
        /// </summary>
        [JsonProperty(PropertyName = "duration")]
        [JsonRequired]
        public TimeSpan Duration { get; set; }
    }

    /// <summary>
    /// State changing event.
    /// </summary>
    [Name("state_changed")]
    public class InputLogicalStateChangedEvent : StateChangedEvent<InputLogicalState>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InputLogicalStateChangedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public InputLogicalStateChangedEvent(InputLogicalState current, InputLogicalState old)
        {
            // Current and old logical states are kept as given; this event reports the transition
            // itself, while the time spent active is sent by the separate "was_active_for" event.
            this.Current = current;
            this.Old = old;
        }
    }
}
