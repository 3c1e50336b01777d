using System.Text.Json.Serialization;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// Represents an access point.
/// </summary>
public record struct AccessPoint(
    [property: JsonPropertyName("id")] int Id, 
    [property: JsonPropertyName("name")] string Name, 
    [property: JsonPropertyName("linkType")] string LinkType);
