/*
 * Pairs an event string with the payload under the pass_ban_impersonal key, exposed as Answer, for
 * System.Text.Json.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;
public record struct PassBanImpersonalAnswer
{
    [JsonPropertyName("event")]
    public string Event { get; set; }

    [JsonPropertyName("pass_ban_impersonal")]
    public PassBanImpersonal Answer { get; set; }
}
