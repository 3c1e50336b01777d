/*
 * Maps the reply's "Token" array into the Tokens list, which stays empty when the key is absent.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.ScheduleService;

public record SetScheduleResponse
{
    [JsonPropertyName("Token")] public List<string> Tokens { get; set; } = new();
}
