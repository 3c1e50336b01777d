/*
 * Immutable record carrying reset-guard settings, which System.Text.Json reads and writes under
 * fixed camelCase field names.
 */
namespace dralaria.driver.rubezh_global.module.models;

using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <summary>
/// The property: target puts each JsonPropertyName attribute on the generated property, which is
/// what the serializer reads, rather than on the constructor parameter.
/// </summary>
public record ResetGuardSettings(
   [property: JsonPropertyName("codeReaderEnterType")] int CodeReaderEnterType,
   [property: JsonPropertyName("codeUIDs")] IReadOnlyList<object> CodeUIDs,
   [property: JsonPropertyName("cardUIDs")] IReadOnlyList<object> CardUIDs,
   [property: JsonPropertyName("accessLevel")] int AccessLevel,
   [property: JsonPropertyName("useAccessLevel")] bool UseAccessLevel
);
