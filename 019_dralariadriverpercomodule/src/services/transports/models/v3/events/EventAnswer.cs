using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.events;

/// <summary>
/// Модель ответа на подтверждение прослушивания события
/// </summary>
public record struct EventAnswer
{
    /// <summary>
    /// Msg поле ответа, чтобы подтвердить получение события
    /// Ответ включается в тот же WSS совершаемое событие
    /// </summary>
    [JsonPropertyName("event")]
    public string? Event { get; set; }
}
