/*
 * Builds the request body that sets the device time from Systime.
 */
using System.Text.Json.Serialization;
// ReSharper disable InconsistentNaming

namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

public record struct TimeSet
{
    /// <summary>
    /// This property has no setter, so it is always written when serializing and ignored when
    /// reading.
    /// </summary>
    [JsonPropertyName("set")]
    public string Set => "systime";

    [JsonPropertyName("systime")]
    public Systime Systime { get; set; }
}
