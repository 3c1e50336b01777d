/*
 * Named JSON property carrying an integer value and an untyped stringValue that accepts any JSON
 * kind.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

public record DeviceProperty
(
    [property: JsonPropertyName("name")]
    string Name,
    [property: JsonPropertyName("value")]
    int Value,
    [property: JsonPropertyName("stringValue")]
    object StringValue
);
