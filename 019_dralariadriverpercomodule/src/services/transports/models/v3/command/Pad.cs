using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;
/// <summary>
/// Документация
/// </summary>
public record struct Pad
{
    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("activate")]
    public bool Activate { get; set; }

    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("number")]
    public int Number { get; set; }

    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("time")]
    public int Time { get; set; }
}
