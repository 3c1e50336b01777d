using System.Text.Json.Serialization;
using dralaria.driver.core.v3;

namespace dralaria.driver.perco.module.api.model.v3.command;

/// <summary>
/// Установка режима
/// </summary>
public record struct Pad
{
    /// <summary>
    /// Активен ли
    /// </summary>
    [JsonPropertyName("activate")]
    public bool Activate { get; set; }
    
    /// <summary>
    /// Номер режима работы
    /// </summary>
    [JsonPropertyName("number")]
    public int Number { get; set; }
    
    /// <summary>
    /// На какой срок
    /// </summary>
    [JsonPropertyName("time")]
    public int Time { get; set; }
}
