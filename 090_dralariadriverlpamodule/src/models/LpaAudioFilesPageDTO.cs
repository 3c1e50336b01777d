/*
 * One page of audio file rows plus a total count and the inherited res.
 */
using dralaria.driver.lpa.module.utils;
using System.Text.Json.Serialization;

namespace dralaria.driver.lpa.module.models;

public record LpaAudioFilesPageDTO : BaseLpaDTO
{
	[JsonPropertyName("rows")]
	public LpaAudioFileDTO[] AudioFiles { get; set; } = [];

	/// <summary>
	/// Total goes through the same string-to-integer converter as res.
	/// </summary>
	[JsonPropertyName("total")]
	[JsonConverter(typeof(StringToIntegerJsonConverter))]
	public int Total { get; set; } = 0;
}
