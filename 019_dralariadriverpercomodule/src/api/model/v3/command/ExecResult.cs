using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api.model.v3.command;

/// <summary>
/// Результат исполнения команды
/// </summary>
public record struct ExecResult
{
    /// <summary>
    /// Результат команды
    /// </summary>
    [JsonPropertyName("exdev")]
    public string Exdev { get; set; }
}
