using System.Text.Json.Serialization;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// Represents an access object.
/// </summary>
public record struct AccessObject(
    [property: JsonPropertyName("type")] string Type, 
    [property: JsonPropertyName("data")] AccessObjectData Data);

/// <summary>
/// Represents the data of an access object.
/// </summary>
public record struct AccessObjectData(
    [property: JsonPropertyName("id")] int Id, 
    [property: JsonPropertyName("name")] string Name, 
    [property: JsonPropertyName("position")] string Position);
