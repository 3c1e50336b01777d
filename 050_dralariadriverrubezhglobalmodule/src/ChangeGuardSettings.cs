/*
 * Binds a small JSON settings object to an immutable record holding an enter type, lists of code
 * and card UIDs, an access level and a flag.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Nothing here ties AccessLevel to UseAccessLevel; the record only carries both values.
/// </summary>
public record ChangeGuardSettings(
    [property: JsonPropertyName("codeReaderEnterType")] int CodeReaderEnterType,
    [property: JsonPropertyName("codeUIDs")] IReadOnlyList<dynamic> CodeUIDs,
    [property: JsonPropertyName("cardUIDs")] IReadOnlyList<dynamic> CardUIDs,
    [property: JsonPropertyName("accessLevel")] int AccessLevel,
    [property: JsonPropertyName("useAccessLevel")] bool UseAccessLevel
);
