/*
 * Immutable record of guard settings, bound to camelCase JSON fields by System.Text.Json
 * attributes on each positional property.
 */
#region
using System.Collections.Generic;
using System.Text.Json.Serialization;

// ReSharper disable CheckNamespace

#endregion

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// The code and card UID lists hold dynamic elements, so System.Text.Json gives them no fixed
/// element type.
/// </summary>
public record SetGuardSettings(
  [property: JsonPropertyName("codeReaderEnterType")] int CodeReaderEnterType,
  [property: JsonPropertyName("codeUIDs")] IReadOnlyList<dynamic> CodeUIDs,
  [property: JsonPropertyName("cardUIDs")] IReadOnlyList<dynamic> CardUIDs,
  [property: JsonPropertyName("accessLevel")] int AccessLevel,
  [property: JsonPropertyName("useAccessLevel")] bool UseAccessLevel
);
