/*
 * Carries the single state string of a state reply's answer object.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.states;

public record struct StateAnswer
{
    [JsonPropertyName("state")]
    public string State { get; set; }
}
