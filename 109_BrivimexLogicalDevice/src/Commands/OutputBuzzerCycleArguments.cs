/*
 * Holds the arguments of a buzzer "cycle" command for Newtonsoft.Json serialization. Duration is
 * required, so deserializing without it fails. duration_off and repeat may be left null. Both
 * durations pass through TimeSpanAsMillisecondsJsonConverter.
 */
using Newtonsoft.Json;
using Brivimex.API;
using Brivimex.AccessControl;
using System;
using System.Json.Serialization;

namespace Brivimex.LogicalDevice.Commands
{
    /// <summary>
    /// Arguments.
    /// </summary>
    [Name("cycle")]
    public class OutputBuzzerCycleArguments
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputBuzzerCycleArguments()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputBuzzerCycleArguments(TimeSpan duration, TimeSpan? durationOff, uint? repeat)
        {
            // Duration is a non-nullable TimeSpan, so this constructor always sets it, even to
            // TimeSpan.Zero.
            this.Duration = duration;
            // A null off duration is stored as null, with no default put in its place.
            this.DurationOff = durationOff;
            // The parameter is named repeat but is stored in RepeatCount, which serializes as
            // "repeat"; null stays null.
            this.RepeatCount = repeat;
        }

        /// <summary>
        /// Cycle duration.
        /// </summary>
        [JsonProperty(PropertyName = "duration")]
        [JsonRequired]
        [JsonConverter(typeof(TimeSpanAsMillisecondsJsonConverter))]
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// Cycle off duration.
        /// </summary>
        [JsonProperty(PropertyName = "duration_off")]
        [JsonConverter(typeof(TimeSpanAsMillisecondsJsonConverter))]
        public TimeSpan? DurationOff { get; set; }

        /// <summary>
        /// Cycle repeat.
        /// </summary>
        [JsonProperty(PropertyName = "repeat")]
        public uint? RepeatCount { get; set; }
    }
}
