#region

using System.Text.Json.Serialization;

#endregion

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;

/// <summary>
/// The payload sits under "pass_personal"; renaming the key silently yields a default Answer.
/// </summary>
public record struct PassPersonalAnswer
{
	[JsonPropertyName("event")]
	public string Event { get; set; }
	[JsonPropertyName("pass_personal")]
	public PassPersonal Answer { get; set; }
}
