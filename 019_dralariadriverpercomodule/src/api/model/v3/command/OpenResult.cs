using System.Text.Json.Serialization;
using dralaria.driver.core.v3;

namespace dralaria.driver.perco.module.api.model.v3.command;

/// <summary>
/// Результат открытия
/// </summary>
public record struct OpenResult
{
    /// <summary>
    /// Результат отправления команды
    /// </summary>
    [JsonPropertyName("result")]
    public ExecResult Result { get; set; }
    
    /// <summary>
    /// Ответ от контроллера
    /// </summary>
    [JsonPropertyName("exdev")]
    public Exdev Exdev { get; set; }
}
