#region

using System.Text.Json.Serialization;

#endregion

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;

/// <summary>
/// The payload sits under "pass_impersonal"; Answer defaults to zero fields if the key is absent.
/// </summary>
public record struct PassImpersonalAnswer
{
	[JsonPropertyName("event")]
	public string Event { get; set; }
	[JsonPropertyName("pass_impersonal")]
	public PassImpersonal Answer { get; set; }
}
