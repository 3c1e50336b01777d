using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.events;

/// <summary>
/// Подтверждение о получении <paramref name="FingerEvent"/>
/// </summary>
/// <param name="FingerEvent">Событие, полученное от устройства</param>
public record struct FingerEventAnswer(
    [property:JsonPropertyName("event_finger")] FingerEvent FingerEvent);
