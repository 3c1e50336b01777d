/*
 * JSON body that switches a numbered alarm on or off through the activate flag.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;

public record struct Alarm
{
	[JsonPropertyName("activate")] public bool Activate { get; set; }
	[JsonPropertyName("number")] public int Number { get; set; }
}
