/*
 * JSON shape of one access-mode entry: a numbered item, its direction, and an optional access mode
 * string.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;

public record struct Acm
{
	[JsonPropertyName("number")] public int Number { get; set; }
	[JsonPropertyName("direction")] public int Direction { get; set; }
	[JsonPropertyName("access_mode")] public string? AccessMode { get; set; }
}
