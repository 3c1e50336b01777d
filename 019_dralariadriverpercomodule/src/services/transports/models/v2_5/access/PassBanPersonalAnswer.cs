#region

using System.Text.Json.Serialization;

#endregion

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;

/// <summary>
/// The payload sits under "pass_ban_personal", not under the value of Event.
/// </summary>
public record struct PassBanPersonalAnswer
{
	[JsonPropertyName("event")]
	public string Event { get; set; }
	[JsonPropertyName("pass_ban_personal")]
	public PassBanPersonal Answer { get; set; }
}
