using System.Text.Json.Serialization;
using dralaria.driver.core.v3;

namespace dralaria.driver.perco.module.api.model.v3.command;

/// <summary>
/// Базовая команда открытия
/// </summary>
public record struct OpenCommand
{
    /// <summary>
    /// Тип команды. Для сообщения должно быть exdev
    /// </summary>
    [JsonPropertyName("control")]
    public string Control => "exdev";
    
    /// <summary>
    /// Данные устройства
    /// </summary>
    [JsonPropertyName("exdev")]
    public Exdev Exdev { get; set; }
}
