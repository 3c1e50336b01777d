/*
 * Login reply that adds user name, JWT and error details to the inherited res. When their keys are
 * absent, CodeError stays 0 and the text fields stay null.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.lpa.module.models;

public record LoginDTO : BaseLpaDTO
{
	[JsonPropertyName("username")]
	public string Username { get; set; }

	[JsonPropertyName("jwt")]
	public string JWT { get; set; }

	[JsonPropertyName("Code")]
	public int CodeError { get; set; } = 0;

	[JsonPropertyName("Message")]
	public string MessageError { get; set; }

	[JsonPropertyName("error")]
	public string DescriptionError { get; set; }
}
