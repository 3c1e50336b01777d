/*
 * Holds the access profiles sent under the set-access-profile key. The parameterless constructor
 * leaves the list empty, and the other stores the caller's list reference.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService.SetAccessProfileRequestData;

public record PacsaxisSetAccessProfile
{
	public PacsaxisSetAccessProfile()
	{
	}

	public PacsaxisSetAccessProfile(List<AddAccessProfileData> accessProfiles)
	{
		AccessProfiles = accessProfiles;
	}

	[JsonPropertyName("AccessProfile")] public List<AddAccessProfileData> AccessProfiles { get; set; } = [];
}
