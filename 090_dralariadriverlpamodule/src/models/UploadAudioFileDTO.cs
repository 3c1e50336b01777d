/*
 * Upload reply giving a file name beside the inherited res status.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.lpa.module.models;

public record UploadAudioFileDTO : BaseLpaDTO
{
	[JsonPropertyName("file")]
	public string FileName { get; set; } = string.Empty;
}
