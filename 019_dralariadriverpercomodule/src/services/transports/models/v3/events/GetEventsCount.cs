using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.events;

/// <summary>
/// Модель запроса на получение количества событий
/// </summary>
public record struct GetEventsCount
{
    /// <summary>
    /// Команда на получение количества событий
    /// </summary>
    [JsonPropertyName("get")]
    public string Get => "event_count";
}
