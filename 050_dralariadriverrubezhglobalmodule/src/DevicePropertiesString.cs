/*
 * Immutable JSON model holding a property's name and value, both as strings.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

public record DevicePropertiesString
(
    [property: JsonPropertyName("name")]
    string Name,
    [property: JsonPropertyName("value")]
    string Value
);
