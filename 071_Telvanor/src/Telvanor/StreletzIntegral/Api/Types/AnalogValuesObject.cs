/*
 * Pairs an analog object's info with its current state, both required and read from the
 * analogValuesInfo and analogValuesState JSON keys.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    [Serializable]
    public class AnalogValuesObject
    {
        [JsonPropertyName("analogValuesInfo")]
        public required AnalogValuesInfo AvInfo { get; set; }

        [JsonPropertyName("analogValuesState")]
        public required AnalogValuesState AvState { get; set; }
    }
}
