/*
 * Pairs an event string with an exdev_long_open object holding a number and a direction, both read
 * through System.Text.Json key names.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;
public record struct ExdevLongOpenAnswer
{
    [JsonPropertyName("event")]
    public string Event { get; set; }

    /// <summary>
    /// Exposed as Answer in C#, but the JSON key stays exdev_long_open.
    /// </summary>
    [JsonPropertyName("exdev_long_open")]
    public ExdevLongOpen Answer { get; set; }
}

public record struct ExdevLongOpen
{
    [JsonPropertyName("number")]
    public int Number { get; set; }

    [JsonPropertyName("direction")]
    public int Direction { get; set; }
}
