using System.Text.Json.Serialization;
namespace dralaria.driver.perco.module.services.transports.models.v3.access;

// { "answer": { "set": "time_zone", "settings": "ok"} }
public record struct SetGmtTimezoneAnswer(
    [property: JsonPropertyName("set")]
    string Set,
    [property: JsonPropertyName("settings")]
    string Settings);
