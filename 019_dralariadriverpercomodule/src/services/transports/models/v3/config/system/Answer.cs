/*
 * Maps the "answer" object of a time reply, which holds a "systime" string.
 */
using System.Text.Json.Serialization;
// ReSharper disable InconsistentNaming

namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

public record struct Answer
{
    [JsonPropertyName("systime")]
    public string Systime { get; set; }
}
