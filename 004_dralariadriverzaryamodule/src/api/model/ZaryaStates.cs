using System.Text.Json.Serialization;

namespace dralaria.driver.zarya.module.api.model;

/// <summary>
/// All lines in concentrator.
/// </summary>
public record ZaryaStates(
    [property: JsonPropertyName("doc_type")] string DocType,
    [property: JsonPropertyName("config_guid")] string ConfigGuid,
    [property: JsonPropertyName("lines")] IReadOnlyList<JLine> Lines
);
