/*
 * Holds the alarm outcome that comes back, as one string field.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;

public record struct AlarmRes
{
	[JsonPropertyName("alarm")] public string Alarm { get; set; }
}
