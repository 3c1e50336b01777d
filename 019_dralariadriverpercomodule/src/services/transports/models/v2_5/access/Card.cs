/*
 * Binds a JSON object's number, direction and id keys to a mutable value type through
 * System.Text.Json.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;
public record struct Card
{
    [JsonPropertyName("number")]
    public int Number { get; set; }

    [JsonPropertyName("direction")]
    public int Direction { get; set; }

    /// <summary>
    /// In a default instance Id is null, since the struct default leaves the string unset.
    /// </summary>
    [JsonPropertyName("id")]
    public string Id { get; set; }
}
