/*
 * Reply pairing the alarm outcome with the alarm number and activation flag it concerns.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;

public record struct AlarmResult
{
	[JsonPropertyName("result")] public AlarmRes Result { get; set; }
	[JsonPropertyName("alarm")] public Alarm Alarm { get; set; }
}
