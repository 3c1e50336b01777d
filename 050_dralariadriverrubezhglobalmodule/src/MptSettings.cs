/*
 * An immutable record filled from camelCase JSON; both UID lists are typed object, so
 * System.Text.Json gives JsonElement items that callers must inspect themselves.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

public record MptSettings(
    [property: JsonPropertyName("codeReaderEnterType")] int CodeReaderEnterType,
    [property: JsonPropertyName("codeUIDs")] IReadOnlyList<object> CodeUIDs,
    [property: JsonPropertyName("cardUIDs")] IReadOnlyList<object> CardUIDs,
    [property: JsonPropertyName("accessLevel")] int AccessLevel,
    [property: JsonPropertyName("useAccessLevel")] bool UseAccessLevel
);
