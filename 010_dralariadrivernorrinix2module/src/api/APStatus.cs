using System.Text.Json.Serialization;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// Represents the status of an access point.
/// </summary>
public record struct APStatus(
    [property:JsonPropertyName("accessPointId")] int AccessPointId, 
    [property: JsonPropertyName("onlineStatus")] int OnlineStatus);
