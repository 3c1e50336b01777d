using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access
{
    /// <summary>
    /// Ответ на событие на прерывание лучей контроля доступа БПС в проход
    /// </summary>
    public record struct BreakAnswer(
        [property: JsonPropertyName("event")]
        string Event,
        [property: JsonPropertyName("break")]
        Break Answer
    )
    { }

    /// <summary>
    /// Данные события прерывания лучей контроля доступа БПС в проход
    /// </summary>
    public record struct Break(
        [property: JsonPropertyName("number")]
        int Number,
        [property: JsonPropertyName("direction")]
        int Direction
    )
    { }
}
