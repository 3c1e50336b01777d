/*
 * Holds the "on" command's arguments with the same shape and JSON keys as the "off" arguments: an
 * optional duration written through the custom converter, plus a wait flag.
 */
using System;
using System.ComponentModel;
using System.Json.Serialization;
using Newtonsoft.Json;

namespace Brivimex.LogicalDevice.Commands
{
    [Name("on")]
    public class OutputLogicalOnArguments
    {
        public OutputLogicalOnArguments() { }

        public OutputLogicalOnArguments(TimeSpan? duration, bool waitIncomplete)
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
        /// The key is "wait_uncomplete", not the property name. False, the default, is skipped on
        /// output and filled in on input when the key is absent.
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
