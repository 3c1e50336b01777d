/*
 * Heartbeat reply for one panel; id and state arrive as strings and are converted to integers by
 * the converter.
 */
using System.Text.Json.Serialization;
using dralaria.driver.lpa.module.extensions;
using dralaria.driver.lpa.module.utils;

namespace dralaria.driver.lpa.module.models;

/// <summary>
/// 心跳回应
/// </summary>
public record LpaPanelDTO : IGetLpaObject
{
    [JsonPropertyName("panelId")]
    [JsonConverter(typeof(StringToIntegerJsonConverter))]
    public int Id { get; set; }
    
    [JsonPropertyName("state")]
    [JsonConverter(typeof(StringToIntegerJsonConverter))]
    public int State { get; set; }
    
    [JsonPropertyName("panelName")]
    public string Name { get; set; } = string.Empty;
    
    /// <summary>
    /// Identity for IGetLpaObject is the numeric Id passed through the ToPanelId extension.
    /// </summary>
    public string GetObjectId() => Id.ToPanelId();
}
