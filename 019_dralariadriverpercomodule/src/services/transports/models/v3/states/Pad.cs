/*
 * Holds one pad entry of the v3 state. The resource_number key maps to ResourceNumber, and absent
 * keys leave 0 or null.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.states;

public record struct Pad
{
    [JsonPropertyName("number")]
    public int Number { get; set; }

    [JsonPropertyName("function")]
    public string Function { get; set; }

    [JsonPropertyName("resource_number")]
    public int ResourceNumber { get; set; }

    [JsonPropertyName("value")]
    public int Value { get; set; }
}
