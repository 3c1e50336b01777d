#region

using System.Text.Json.Serialization;

#endregion

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;

/// <summary>
/// A missing number or direction deserializes as 0, not as an error.
/// </summary>
public record struct RefusalImpersonal
{
	[JsonPropertyName("number")]
	public int Number { get; set; }
	[JsonPropertyName("direction")]
	public int Direction { get; set; }
	[JsonPropertyName("command_source")] 
	public string CommandSource { get; set; }
}
