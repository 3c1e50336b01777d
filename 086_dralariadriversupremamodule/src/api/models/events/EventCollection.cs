using System.Collections.Generic;
using System.Text.Json.Serialization;
using dralaria.driver.suprema.module.api.client;

namespace dralaria.driver.suprema.module.api.models.events;

/// <summary>
/// No total is mapped here, so the row count is the only size available.
/// </summary>
public class EventCollection
{
    // SkipCorruptedArrayJsonConverter skips elements that fail deserialization
    // instead of failing the whole request.
    [JsonPropertyName("rows")]
    [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<EventRow>))]
    public ICollection<EventRow>? Rows { get; set; }
}
