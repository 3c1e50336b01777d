/*
 * Holds one object's analog readings as JSON-bound strings, most of them paired with a color
 * string, plus the time they were taken. ObjectToken supplies the identifying part.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

/// <summary>
/// Аналоговые значения объекта: актуальность, питание, неисправность, вскрытие, температура
/// </summary>
[Serializable]
public class AnalogValuesState : ObjectToken
{
    [JsonPropertyName("actuality")]
    public string? Actuality { get; set; }
    [JsonPropertyName("actualityColor")]
    public string? ActualityColor { get; set; }
    /// <summary>
    /// The C# names vary in casing, but only the JSON name attribute decides what is read or
    /// written.
    /// </summary>
    [JsonPropertyName("op")]
    public string? OP { get; set; }
    [JsonPropertyName("opColor")]
    public string? OPcolor { get; set; }
    [JsonPropertyName("rp")]
    public string? RP { get; set; }
    [JsonPropertyName("rpColor")]
    public string? RPcolor { get; set; }
    [JsonPropertyName("fault")]
    public string? Fault { get; set; }
    [JsonPropertyName("faultColor")]
    public string? FaultColor { get; set; }
    [JsonPropertyName("dv")]
    public string? DV { get; set; }
    [JsonPropertyName("dvColor")]
    public string? DVcolor { get; set; }
    /// <summary>
    /// Temperature is the only reading with no color partner.
    /// </summary>
    [JsonPropertyName("temp")]
    public string? Temp { get; set; }
    [JsonPropertyName("analog1")]
    public string? Analog1 { get; set; }
    [JsonPropertyName("analog1ForeColor")]
    public string? Analog1ForeColor { get; set; }
    [JsonPropertyName("analog2")]
    public string? Analog2 { get; set; }
    [JsonPropertyName("analog2ForeColor")]
    public string? Analog2ForeColor { get; set; }
    [JsonPropertyName("analog3")]
    public string? Analog3 { get; set; }
    [JsonPropertyName("analog3ForeColor")]
    public string? Analog3ForeColor { get; set; }
    [JsonPropertyName("analog4")]
    public string? Analog4 { get; set; }
    [JsonPropertyName("analog4ForeColor")]
    public string? Analog4ForeColor { get; set; }
    /// <summary>
    /// The only field that is not a string: a missing or null value leaves it null, while text that
    /// cannot parse as a date makes System.Text.Json throw.
    /// </summary>
    [JsonPropertyName("timePoint")]
    public DateTime? TimePoint { get; set; }
}
