/*
 * Reads the reply's "Token" array, which the constructor starts as an empty list.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService.SetAccessProfileRequestData;

public record SetAccessProfileResponse
{
	[JsonPropertyName("Token")] public List<string> Tokens { get; set; }

	public SetAccessProfileResponse()
	{
		Tokens = [];
	}
}
