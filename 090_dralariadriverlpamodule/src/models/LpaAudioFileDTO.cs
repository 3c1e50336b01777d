/*
 * One row of an audio file listing; strings default to empty, so keys missing from the JSON leave
 * empty text rather than null.
 */
using dralaria.driver.lpa.module.utils;
using System.Text.Json.Serialization;

namespace dralaria.driver.lpa.module.models;

public record LpaAudioFileDTO
{
	[JsonPropertyName("id")]
	[JsonConverter(typeof(StringToIntegerJsonConverter))]
	public int Id { get; set; } = 0;

	[JsonPropertyName("name")]
	public string Name { get; set; } = string.Empty;

	/// <summary>
	/// Type is filled from the JSON key time.
	/// </summary>
	[JsonPropertyName("time")]
	public string Type { get; set; } = string.Empty;

	[JsonPropertyName("display")]
	public string Display { get; set; } = string.Empty;

	[JsonPropertyName("dir")]
	public string Dir { get; set; } = string.Empty;
}
