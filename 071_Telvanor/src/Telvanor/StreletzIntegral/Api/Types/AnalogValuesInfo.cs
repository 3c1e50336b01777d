/*
 * Maps a JSON object onto string properties through fixed lowercase names, adding location and
 * type fields to those that Info brings.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

/// <summary>
/// Описание объекта аналоговых значений и его места в системе
/// </summary>
[Serializable]
public class AnalogValuesInfo : Info
{
    /// <summary>
    /// All fields are nullable, so any that the JSON omits are left null rather than failing.
    /// </summary>
    [JsonPropertyName("segment")]
    public string? Segment { get; set; }
    [JsonPropertyName("partition")]
    public string? Partition { get; set; }
    [JsonPropertyName("device")]
    public string? Device { get; set; }
    [JsonPropertyName("sensor")]
    public string? Sensor { get; set; }
    [JsonPropertyName("sensorType")]
    public string? SensorType { get; set; }
    [JsonPropertyName("radioParent")]
    public string? RadioParent { get; set; }
    /// <summary>
    /// Four slots, numbered like the four analog values of AnalogValuesState.
    /// </summary>
    [JsonPropertyName("typeAnalog1")]
    public string? TypeAnalog1 { get; set; }
    [JsonPropertyName("typeAnalog2")]
    public string? TypeAnalog2 { get; set; }
    [JsonPropertyName("typeAnalog3")]
    public string? TypeAnalog3 { get; set; }
    [JsonPropertyName("typeAnalog4")]
    public string? TypeAnalog4 { get; set; }
}
