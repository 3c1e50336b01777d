/*
 * Ping reply with a state string and a nullable time that stays null when the JSON omits it.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models.responses;

public record PingResponse
{
    [JsonPropertyName("time")]
    public DateTime? Time { get; set; }

    [JsonPropertyName("state")]
    public string State { get; set; }
}
