using System.Text.Json.Serialization;
namespace dralaria.driver.perco.module.services.transports.models.v3.access;

// { "get": "time_zone",  "settings": {} }
public record struct GetGmtTimezoneMessage(
    [property: JsonPropertyName("get")]
    string Set,
    [property: JsonPropertyName("settings")]
    Settings<Prefix> Timezone);
