using System.Collections.Generic;
using System.Text.Json.Serialization;
using dralaria.driver.suprema.module.api.client;

namespace dralaria.driver.suprema.module.api.models.audit;

/// <summary>
/// Rows that fail to parse are dropped, so the number returned can be smaller than the server's
/// count.
/// </summary>
public class AuditCollection
{
    // SkipCorruptedArrayJsonConverter skips elements that fail deserialization
    // instead of failing the whole request.
    [JsonPropertyName("rows")]
    [JsonConverter(typeof(SkipCorruptedArrayJsonConverter<AuditRecord>))]
    public ICollection<AuditRecord>? Rows { get; set; }
}
