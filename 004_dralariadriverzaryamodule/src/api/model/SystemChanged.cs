/*
 * Defines the records that the concentrator's event JSON deserializes into, with System.Text.Json
 * mapping keys such as item_type to the properties. Each SystemChanged holds header fields plus a
 * list of Change entries.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.zarya.module.api.model;

/// <summary>
/// Describes one changed item, and all four of its fields are plain integers.
/// </summary>
public record struct Change(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("item_type")] int ItemType,
    [property: JsonPropertyName("changed")] int Changed,
    [property: JsonPropertyName("data")] int Data
);

/// <summary>
/// Event from concentrator endpoint.
/// </summary>
public record struct SystemChanged(
    [property: JsonPropertyName("doc_type")] string DocType,
    [property: JsonPropertyName("timestamp")] DateTime Timestamp,
    [property: JsonPropertyName("changes")] IReadOnlyList<Change> Changes,
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("item_type")] int ItemType,
    [property: JsonPropertyName("faults")] int Faults
);
