using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;
/// <summary>
/// Документация
/// </summary>
public record struct InputResult
{
    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("result")]
    public PadResult Result { get; set; }

    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("pad")]
    public Pad Pad { get; set; }
}

/// <summary>
/// Документация
/// </summary>
public record struct PadResult
{
    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("pad")]
    public string Pad { get; set; }
}
