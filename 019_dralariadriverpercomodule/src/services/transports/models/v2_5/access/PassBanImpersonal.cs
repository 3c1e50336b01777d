#region

using System.Text.Json.Serialization;

#endregion

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;

/// <summary>
/// Value type, so a copy is taken on assignment; the JSON names are the wire contract and must not
/// change.
/// </summary>
public record struct PassBanImpersonal
{
	[JsonPropertyName("number")]
	public int Number { get; set; }
	[JsonPropertyName("direction")]
	public int Direction { get; set; }
	[JsonPropertyName("command_source")] 
	public string CommandSource { get; set; }
}
