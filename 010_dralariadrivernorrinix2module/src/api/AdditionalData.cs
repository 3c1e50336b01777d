using System.Text.Json.Serialization;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// Represents additional data for an event.
/// </summary>
public record struct AdditionalData(
    [property: JsonPropertyName("accessObject")] AccessObject AccessObject,
    [property: JsonPropertyName("zone")] Zone Zone,
    [property: JsonPropertyName("accessPoint")] AccessPoint AccessPoint);
