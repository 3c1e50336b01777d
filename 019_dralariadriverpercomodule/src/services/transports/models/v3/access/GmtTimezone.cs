using System.Text.Json.Serialization;
namespace dralaria.driver.perco.module.services.transports.models.v3.access;

// "time_zone": "UTC+3",
public record struct GmtTimezone(
    [property: JsonPropertyName("time_zone")]
    string? Gmt);
