/*
 * Holds the arguments of the "off" command as a JSON object with an optional nullable duration and
 * a wait flag, set through the constructor or through the properties.
 */
using System;
using System.ComponentModel;
using System.Json.Serialization;
using Newtonsoft.Json;

namespace Brivimex.LogicalDevice.Commands
{
    [Name("off")]
    public class OutputLogicalOffArguments
    {
        public OutputLogicalOffArguments() { }

        public OutputLogicalOffArguments(TimeSpan? duration, bool waitIncomplete)
        {
            Duration = duration;
            WaitIncomplete = waitIncomplete;
        }

        [JsonProperty(PropertyName = "duration")]
        [JsonConverter(typeof(TimeSpanAsMillisecondsJsonConverter))]
        public TimeSpan? Duration
        {
            get;
            set;
        }

        /// <summary>
        /// The JSON key is "wait_uncomplete". With IgnoreAndPopulate, false is left out when
        /// writing, and a missing key reads back as false.
        /// </summary>
        [DefaultValue(false)]
        [JsonProperty(PropertyName = "wait_uncomplete", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
        public bool WaitIncomplete
        {
            get;
            set;
        }
    }
}
