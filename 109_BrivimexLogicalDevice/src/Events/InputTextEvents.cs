using Brivimex.LogicalDevice.States;
using Newtonsoft.Json;
using Brivimex.Data;
using Brivimex.API.Events;
using Brivimex.API;
using NodaTime;
using System.Json.Serialization;

namespace Brivimex.LogicalDevice.Events
{
    /// <summary>
    /// Event of data receiving.
    /// </summary>
    [Name("in_text_data_received")]
    public class InputTextDataReceivedEvent
    {
        /// <summary>
        /// The data that have been received.
        /// </summary>
        [JsonProperty(PropertyName = "text")]
        [JsonRequired]
        public string Text { get; set; }
    }

    /// <summary>
    /// State changing event.
    /// </summary>
    [Name("state_changed")]
    public class InputTextStateChangedEvent : StateChangedEvent<InputTextState>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InputTextStateChangedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public InputTextStateChangedEvent(InputTextState current, InputTextState old)
        {
            // Both text-input states are stored without comparison; received text is delivered by
            // the separate "in_text_data_received" event, whose "text" field must be present.
            this.Current = current;
            this.Old = old;
        }
    }
}
