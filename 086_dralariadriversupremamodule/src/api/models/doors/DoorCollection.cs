using System.Collections.Generic;
using System.Text.Json.Serialization;
using dralaria.driver.suprema.module.api.client;

namespace dralaria.driver.suprema.module.api.models.doors;

public class DoorCollection
{
    // SkipCorruptedArrayJsonConverter skips elements that fail deserialization
    // instead of failing the whole request.
    [JsonPropertyName("rows")]
    [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<DoorRow>))]
    public ICollection<DoorRow>? Rows { get; set; }
}
