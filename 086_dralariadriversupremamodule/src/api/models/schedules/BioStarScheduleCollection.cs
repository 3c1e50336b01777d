using System.Collections.Generic;
using System.Text.Json.Serialization;
using dralaria.driver.suprema.module.api.client;

namespace dralaria.driver.suprema.module.api.models.schedules;

// Wrapped in {"total": "N", "rows": [...]}.
public class BioStarScheduleCollection
{
    /// <summary>
    /// The count arrives as a JSON string, not a number, so callers must parse it themselves; it
    /// may differ from Rows.Count when damaged rows were skipped.
    /// </summary>
    [JsonPropertyName("total")]
    public string? Total { get; set; }

    // SkipCorruptedArrayJsonConverter skips elements that fail deserialization
    // instead of failing the whole request.
    [JsonPropertyName("rows")]
    [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<BioStarScheduleListItem>))]
    public ICollection<BioStarScheduleListItem>? Rows { get; set; }
}
