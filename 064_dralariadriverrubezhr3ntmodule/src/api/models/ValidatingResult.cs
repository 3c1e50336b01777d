/*
 * Holds a validation message tag and level nested inside Project.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

/// <summary>
/// JsonPropertyName maps camelCase JSON keys onto these PascalCase properties.
/// </summary>
public record ValidatingResult(
    [property: JsonPropertyName("msgTag")] string MsgTag,
    [property: JsonPropertyName("msgLevel")]  string MsgLevel
);
