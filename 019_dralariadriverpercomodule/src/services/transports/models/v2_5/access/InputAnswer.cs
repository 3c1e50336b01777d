/*
 * Pairs an event string with an input object, holding a function string, an on flag and a number,
 * under System.Text.Json key names.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;
public record struct InputAnswer
{
    [JsonPropertyName("event")]
    public string Event { get; set; }

    [JsonPropertyName("input")]
    public Input Answer { get; set; }
}

public record struct Input
{
    [JsonPropertyName("function")]
    public string Function { get; set; }

    /// <summary>
    /// The JSON key on maps to the On property.
    /// </summary>
    [JsonPropertyName("on")]
    public bool On { get; set; }

    [JsonPropertyName("number")]
    public int Number { get; set; }
}
