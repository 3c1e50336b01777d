using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;
/// <summary>
/// Документация
/// </summary>
public record struct InputCommand
{
    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("control")]
    public string Control => "pad";

    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("pad")]
    public Pad Pad { get; set; }
};
