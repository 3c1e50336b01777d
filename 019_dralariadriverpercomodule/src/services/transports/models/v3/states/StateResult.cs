/*
 * Pairs an answer status with a state payload whose type T picks at deserialization.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.states;

public record struct StateResult<T>
{
    [JsonPropertyName("answer")]
    public StateAnswer Answer { get; set; }

    [JsonPropertyName("state")]
    public T State { get; set; }
}
