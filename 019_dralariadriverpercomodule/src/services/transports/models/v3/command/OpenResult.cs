using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;
/// <summary>
/// Документация
/// </summary>
public record struct OpenResult
{
    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("result")]
    public ExecResult Result { get; set; }

    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("exdev")]
    public Exdev Exdev { get; set; }
}

/// <summary>
/// Документация
/// </summary>
public record struct ExecResult
{
    /// <summary>
    /// Документация
    /// </summary>
    [JsonPropertyName("exdev")]
    public string Exdev { get; set; }
}
