/*
 * Describes a device as returned by the API, mapped from snake_case JSON field names. Ports and
 * commands arrive as dictionaries keyed by string identifiers. The status flags are nullable, so
 * an absent or null JSON value stays null instead of becoming false. The timestamps are kept as
 * raw strings and never parsed here.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

public record ApiDevice(
    [property: JsonPropertyName("type")]
    string Type,
    [property: JsonPropertyName("description")]
    string Description,
    [property: JsonPropertyName("ports")]
    Dictionary<string, ApiDevicePort> Ports,
    [property: JsonPropertyName("commands")]
    Dictionary<string, ApiCommand> Commands,
    [property: JsonPropertyName("active")]
    bool? Active,
    [property: JsonPropertyName("enabled")]
    bool? Enabled,
    [property: JsonPropertyName("missing")]
    bool? Missing,
    [property: JsonPropertyName("block_opening")]
    bool? BlockOpening,
    [property: JsonPropertyName("founded_at")]
    string? FoundedAt,
    [property: JsonPropertyName("missing_at")]
    string? MissingAt,
    [property: JsonPropertyName("updated_at")]
    string? UpdatedAt,
    [property: JsonPropertyName("status_updated_at")]
    string? StatusUpdatedAt);
