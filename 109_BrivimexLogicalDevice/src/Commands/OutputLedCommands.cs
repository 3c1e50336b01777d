using Newtonsoft.Json;
using Brivimex.API;
using Brivimex.AccessControl;
using Brivimex.LogicalDevice.States;
using System;
using System.Json.Serialization;

namespace Brivimex.LogicalDevice.Commands
{
    /// <summary>
    /// Arguments.
    /// </summary>
    [Name("off")]
    public class OutputLedOffArguments
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputLedOffArguments()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputLedOffArguments(TimeSpan? duration = null)
        {
            // A null duration is kept as null rather than zero, which tells the device apart from
            // an explicit 0 ms value.
            this.Duration = duration;
        }

        /// <summary>
        /// Time, during which must be applied change.
        /// </summary>
        [JsonProperty(PropertyName = "duration")]
        [JsonConverter(typeof(TimeSpanAsMillisecondsJsonConverter))]
        public TimeSpan? Duration { get; set; }
    }

    /// <summary>
    /// Arguments.
    /// </summary>
    [Name("on")]
    public class OutputLedOnArguments
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputLedOnArguments()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputLedOnArguments(OutputLedColorType? color = null, TimeSpan? duration = null)
        {
            // Both arguments may be null, and no alternation is set here, so this form only turns
            // the LED on, with an optional color and hold time.
            this.Color = color;
            this.Duration = duration;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutputLedOnArguments(TimeSpan durationPrimary, OutputLedColorType? colorPrimary = null, TimeSpan? durationAlternating = null, OutputLedColorType? colorAlternating = null, TimeSpan? duration = null)
        {
            // The primary color may stay null. The alternating color falls back to Red when not
            // given, and the alternating duration falls back to the primary one. For example, 200
            // ms primary with nothing else gives 200 ms of each color, the second being Red.
            this.Color = colorPrimary;
            this.Alternating = new OutputLedAlternatingState()
            {
                Color = colorAlternating ?? OutputLedColorType.Red,
                DurationPrimary = durationPrimary,
                DurationAlternating = durationAlternating ?? durationPrimary
            };
            // Duration is independent of the alternation timing; if set, the LED state is restored
            // after this time, sent in milliseconds.
            this.Duration = duration;
        }

        /// <summary>
        /// The color of LED.
        /// </summary>
        [JsonProperty(PropertyName = "color")]
        public OutputLedColorType? Color { get; set; }

        /// <summary>
        /// The alternation parameters.
        /// </summary>
        [JsonProperty(PropertyName = "alt")]
        public OutputLedAlternatingState Alternating { get; set; }

        /// <summary>
        /// If set, state of LED must be restored after the time.
        /// </summary>
        [JsonProperty(PropertyName = "duration")]
        [JsonConverter(typeof(TimeSpanAsMillisecondsJsonConverter))]
        public TimeSpan? Duration { get; set; }
    }
}
