/*
 * Pairs the text answer with the pad settings; System.Text.Json fills both through the positional
 * constructor.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.io
{
    public record struct IOConfigAnswer(
        [property: JsonPropertyName("answer")]
        IOAnswer PadAnswer,

        [property: JsonPropertyName("pad")]
        IO Pad);
}
