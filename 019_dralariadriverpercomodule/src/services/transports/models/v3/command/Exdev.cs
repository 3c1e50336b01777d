/*
 * JSON description of an action on a numbered exdev entry in a given direction, with optional
 * action, open type and open time strings.
 */
using System;
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;

public record struct Exdev
{
	[JsonPropertyName("number")]
	public int Number { get; set; }

	[JsonPropertyName("direction")]
	public int Direction { get; set; }

	[JsonPropertyName("action")] public string? Action { get; set; }

	[JsonPropertyName("open_type")]
	public string? OpenType { get; set; }

	[JsonPropertyName("open_time")]
	public string? OpenTime { get; set; }
}
