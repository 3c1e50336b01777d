/*
 * Pairs an event string with an exdev_unlock object carrying a number, a direction and an unlock
 * flag, mapped by System.Text.Json attribute names.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;
public record struct ExdevUnlockAnswer
{
    [JsonPropertyName("event")]
    public string Event { get; set; }

    [JsonPropertyName("exdev_unlock")]
    public ExdevUnlock Answer { get; set; }
}

public record struct ExdevUnlock
{
    [JsonPropertyName("number")]
    public int Number { get; set; }

    [JsonPropertyName("direction")]
    public int Direction { get; set; }

    /// <summary>
    /// False in a default instance, and when the key is absent during deserialization.
    /// </summary>
    [JsonPropertyName("unlock")]
    public bool Unlock { get; set; }
}
