/*
 * JSON payload pairing a zone type with a Guid, under the keys ZoneTypes and Uid.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.honeywell.module.consts;

public record GKHugeCommandData(
    [property: JsonPropertyName("ZoneTypes")]
    ZoneTypes ZoneTypes,
    [property: JsonPropertyName("Uid")]
    Guid Uid);
