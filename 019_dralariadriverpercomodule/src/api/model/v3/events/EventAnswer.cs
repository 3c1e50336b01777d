/*
 * JSON reply shape; a missing "event" key leaves Event null.
 */
#nullable enable
namespace dralaria.driver.perco.module.api.model.v3.events;

using System.Text.Json.Serialization;

public record struct EventAnswer
{
    [JsonPropertyName("event")]
    public string? Event { get; set; }
}
