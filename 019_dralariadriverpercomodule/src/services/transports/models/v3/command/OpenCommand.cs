using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;
/// <summary>
/// Документация
/// </summary>
public record struct OpenCommand
{

    /// <summary>
    /// Документация
    /// </summary>
        [JsonPropertyName("control")]
        public string Control => "exdev";

    /// <summary>
    /// Документация
    /// </summary>
        [JsonPropertyName("exdev")]
        public Exdev Exdev { get; set; }
        }
