using System.Text.Json.Serialization;
namespace dralaria.driver.perco.module.services.transports.models.v3.access;

// { "set": "time_zone", "settings": { "time_zone": "UTC+3"} }
public record struct SetGmtTimezoneMessage(
    [property: JsonPropertyName("set")]
    string Set,
    [property: JsonPropertyName("settings")] GmtTimezone Timezone);
