/*
 * Wraps "time" as an unsigned 64-bit value, so negative JSON numbers fail deserialization.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

public record struct Systime
{
    [JsonPropertyName("time")]
    public ulong Time { get; set; }
}
