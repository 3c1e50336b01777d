using Newtonsoft.Json;
using Brivimex.AccessControl;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.Data;
using Brivimex.LogicalDevice.States;
using NodaTime;
using System;
using System.ComponentModel;

namespace Brivimex.LogicalDevice.Events
{
    /// <summary>
    /// Event of data receiving.
    /// </summary>
    [Name("in_reader_code_received")]
    public class InputReaderCodeReceivedEvent
    {
        /// <summary>
        /// The data that have been received.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        [JsonRequired]
        public IdentifierCode Code { get; set; }

        /// <summary>
        /// The type of identifier.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public IdentifierType Type { get; set; }

        /// <summary>
        /// Count of bits.
        /// </summary>
        [JsonProperty(PropertyName = "bit_count", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(0L)]
        public uint BitCount { get; set; }

        /// <summary>
        /// The format of data.
        /// </summary>
        [JsonProperty(PropertyName = "format", DefaultValueHandling = DefaultValueHandling.Ignore)]
        [DefaultValue(InputReaderDataFormatType.Undefined)]
        public InputReaderDataFormatType Format { get; set; }

        /// <summary>
        /// The media type.
        /// </summary>
        [JsonProperty(PropertyName = "media")]
        public IdentifierMedia Media { get; set; }

        /// <summary>
        /// The name of PACS where is the source device registered.
        /// </summary>
        [JsonProperty(PropertyName = "pacs")]
        public IdentifierPACS PACS { get; set; }

        /// <summary>
        /// The object to which identifier is assigned.
        /// </summary>
        [JsonProperty(PropertyName = "holder")]
        public IdentifierHolder Holder { get; set; }
    }

    /// <summary>
    /// State changing event.
    /// </summary>
    [Name("state_changed")]
    public class InputReaderStateChangedEvent : StateChangedEvent<InputReaderState>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InputReaderStateChangedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public InputReaderStateChangedEvent(InputReaderState current, InputReaderState old)
        {
            // Both reader states are stored as passed. Identifier codes arrive through the
            // separate "in_reader_code_received" event, whose "bit_count" and "format" fields are
            // left out of the JSON when they hold their defaults.
            this.Current = current;
            this.Old = old;
        }
    }
}
