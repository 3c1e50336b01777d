using System.Text.Json.Serialization;
namespace dralaria.driver.perco.module.services.transports.models.v3.access;

// { "result": { 
//          "answer": { "get": "time_zone", "settings": "ok"}, 
//          "settings": { "time_zone": "UTC+3"} 
//  } }
public record struct GetGmtTimezoneResult(
    [property: JsonPropertyName("answer")]
    GetGmtTimezoneAnswer Answer,
    [property: JsonPropertyName("settings")]
    GmtTimezone? Timezone);
