/*
 * Maps a command for one segment to and from JSON; the action is always an int, while the item
 * address, child address and count may be null.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.punktir_a.module.models;

public record PunktirCommand(
    [property: JsonPropertyName("doc_type")] string DocType,
    [property: JsonPropertyName("segment")] long SegmentId,
    [property: JsonPropertyName("action")] int Action,
    [property: JsonPropertyName("item_addr")] long? ItemAddr,
    [property: JsonPropertyName("child_addr")] long? ChildAddr,
    [property: JsonPropertyName("count")] int? Count
);
