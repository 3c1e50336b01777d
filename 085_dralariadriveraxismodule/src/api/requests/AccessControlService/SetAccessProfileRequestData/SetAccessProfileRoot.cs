/*
 * Builds the top-level body for a set-access-profile call by nesting profiles under
 * "pacsaxis:SetAccessProfile". It accepts either a list of profiles or a single profile wrapped in
 * a one-element list.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService.SetAccessProfileRequestData;

public record SetAccessProfileRoot
{
	[JsonPropertyName("pacsaxis:SetAccessProfile")]
	public PacsaxisSetAccessProfile pacsaxisSetAccessProfile { get; set; } = new();

	/// <summary>
	/// Keeps the default nested object, whose profile list is empty.
	/// </summary>
	public SetAccessProfileRoot()
	{
	}

	public SetAccessProfileRoot(List<AddAccessProfileData> accessProfiles)
	{
		pacsaxisSetAccessProfile = new PacsaxisSetAccessProfile(accessProfiles);
	}

	public SetAccessProfileRoot(AddAccessProfileData accessProfile)
	{
		pacsaxisSetAccessProfile = new PacsaxisSetAccessProfile([accessProfile]);
	}
}
