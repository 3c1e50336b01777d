using System.Text.Json.Serialization;
namespace dralaria.driver.perco.module.services.transports.models.v3.access;

// { "get": "time_zone", "settings": "ok" }
public record struct GetGmtTimezoneAnswer(
    [property: JsonPropertyName("get")]
    string Set,
    [property: JsonPropertyName("settings")]
    string Settings);
