/*
 * Wraps an Alarm in a command whose control field always serializes as the fixed text alarm.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;

public record struct AlarmCommand
{
	[JsonPropertyName("control")] public string Control => "alarm";
	[JsonPropertyName("alarm")] public Alarm Alarm { get; set; }
}
