#region

using System.Text.Json.Serialization;

#endregion

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;

/// <summary>
/// The payload sits under "refusal_impersonal"; Answer stays default when it is missing.
/// </summary>
public record struct RefusalImpersonalAnswer
{
	[JsonPropertyName("event")]
	public string Event { get; set; }
	[JsonPropertyName("refusal_impersonal")]
	public RefusalImpersonal Answer { get; set; }
}
