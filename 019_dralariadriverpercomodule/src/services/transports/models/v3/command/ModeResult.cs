using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;
/// <summary>
/// Документация
/// </summary>
public record struct ModeResult
{
    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("result")]
    public AcmResult Result { get; set; }

    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("acm")]
    public Acm Acm { get; set; }
}

/// <summary>
/// Документация
/// </summary>
public record struct AcmResult
{
    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("acm")]
    public string Acm { get; set; }
}
