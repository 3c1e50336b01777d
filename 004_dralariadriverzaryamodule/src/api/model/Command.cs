/*
 * Immutable JSON payload whose four members serialize under fixed snake_case keys set by
 * JsonPropertyName, whatever the C# names are.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.zarya.module.api.model;

public record Command(
    [property: JsonPropertyName("doc_type")] string DocType,
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("item_type")] int ItemType,
    [property: JsonPropertyName("action")] int Action
);
