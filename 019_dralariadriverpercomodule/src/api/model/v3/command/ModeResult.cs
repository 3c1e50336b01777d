using System.Text.Json.Serialization;
using dralaria.driver.core.v3;

namespace dralaria.driver.perco.module.api.model.v3.command;

/// <summary>
/// Отчет после установки режима работы
/// </summary>
public record struct ModeResult
{
    /// <summary>
    /// Результат установки режима
    /// </summary>
    [JsonPropertyName("result")]
    public AcmResult Result { get; set; }

    /// <summary>
    /// Информация о режиме
    /// </summary>
    [JsonPropertyName("acm")]
    public Acm Acm { get; set; }
}
