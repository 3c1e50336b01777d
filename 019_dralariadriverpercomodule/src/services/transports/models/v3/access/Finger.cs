/*
 * Describes one fingerprint entry for a user account. Every member is nullable, so properties
 * missing from JSON stay null.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;
public record struct Finger(
    [property: JsonPropertyName("user_acct")] string? UserAcct,
    [property: JsonPropertyName("finger_num")] int? FingerNum,
    [property: JsonPropertyName("alarm")] string? Alarm,
    [property: JsonPropertyName("upload")] string? Upload,
    [property: JsonPropertyName("base_only")] string? BaseOnly,
    [property: JsonPropertyName("value")] string? Value
);
