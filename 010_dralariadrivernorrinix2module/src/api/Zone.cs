using System.Text.Json.Serialization;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// Represents a zone.
/// </summary>
public record struct Zone(
    [property: JsonPropertyName("id")] int Id, 
    [property: JsonPropertyName("name")] string Name);
