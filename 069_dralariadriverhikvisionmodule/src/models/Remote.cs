using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

/// <summary>
/// Represents a single keyfob or tag
/// </summary>
/// <param name="Id">Index of Remote</param>
/// <param name="Seq">2.4G connection status</param>
/// <param name="Name">The name of the remote</param>
/// <param name="Status">Online status</param>
/// <param name="Charge">Whether or not the remote is charging</param>
/// <param name="ChargeValue">Remote charge percentage</param>
/// <param name="Model">Device model</param>
/// <returns>
/// A new instance of <see cref="Remote"/>
/// </returns>
public record Remote(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("seq")] string Seq,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("charge")] string Charge,
    [property: JsonPropertyName("chargeValue")] int ChargeValue,
    [property: JsonPropertyName("model")] string Model
);

/// <summary>
/// A wrapper around <see cref="Remote"/>
/// </summary>
/// <param name="Remote">An instance of <see cref="Remote"/></param>
/// <returns>
/// A new instance of <see cref="RemoteWrapper"/>
/// </returns>
public record RemoteWrapper(
    [property: JsonPropertyName("Remote")] Remote Remote
);
