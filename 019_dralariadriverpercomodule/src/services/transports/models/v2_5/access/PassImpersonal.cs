#region

using System.Text.Json.Serialization;

#endregion

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;

/// <summary>
/// Anonymous pass carries no card identifier, only device, direction and source.
/// </summary>
public record struct PassImpersonal
{
	[JsonPropertyName("number")]
	public int Number { get; set; }
	[JsonPropertyName("direction")]
	public int Direction { get; set; }
	[JsonPropertyName("command_source")] 
	public string CommandSource { get; set; }
}
