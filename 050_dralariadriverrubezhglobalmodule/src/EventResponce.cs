/*
 * Deserializes a JSON response whose "result" array becomes a list of Event records.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{
    public record EventResponce(
        [property: JsonPropertyName("result")]
        List<Event> ListCollection
    );
}
