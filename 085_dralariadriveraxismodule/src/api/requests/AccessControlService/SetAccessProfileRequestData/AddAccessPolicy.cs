/*
 * Builds one access-policy entry that ties an access point token to the schedule
 * "standard_always", with empty authorization-profile and attribute lists.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService.SetAccessProfileRequestData;

public record AddAccessPolicy
{
	public AddAccessPolicy(string accessPointToken)
	{
		AccessPoint = accessPointToken;
	}

	[JsonPropertyName("AuthorizationProfile")]
	public List<object> AuthorizationProfile { get; set; } = [];

	[JsonPropertyName("Attribute")] public List<object> Attribute { get; set; } = [];

	/// <summary>
	/// The constructor never changes this default, so every policy gets the same schedule.
	/// </summary>
	[JsonPropertyName("Schedule")] public List<string> Schedule { get; set; } = ["standard_always"];

	[JsonPropertyName("AccessPoint")] public string AccessPoint { get; set; } = string.Empty;
}
