using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access
{
    /// <summary>
    /// Ответ на событие попытка прохода под картой
    /// </summary>
    public record struct CardAnswer(
        [property: JsonPropertyName("event")]
        string Event,
        [property: JsonPropertyName("card")]
        Card Answer
    )
    { }
}
