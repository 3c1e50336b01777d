/*
 * Holds an access refusal reply as its JSON maps it: the event name and the refusal details.
 */
#region

using System.Text.Json.Serialization;

#endregion

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;

/// <summary>
/// The payload sits under "refusal_personal".
/// </summary>
public record struct RefusalPersonalAnswer
{
	[JsonPropertyName("event")]
	public string Event { get; set; }
	[JsonPropertyName("refusal_personal")]
	public RefusalPersonal Answer { get; set; }
}
