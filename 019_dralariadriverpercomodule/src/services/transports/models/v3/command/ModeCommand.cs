using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;
/// <summary>
/// Документация
/// </summary>
public record struct ModeCommand
{
    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("control")]
    public string Control => "acm";

    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("acm")]
    public Acm Acm { get; set; }
};
