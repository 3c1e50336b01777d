#region

using System.Text.Json.Serialization;

#endregion

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;

/// <summary>
/// Unlike PassBanPersonal, this carries no command_source field.
/// </summary>
public record struct PassPersonal
{
	[JsonPropertyName("number")]
	public int Number { get; set; }
	[JsonPropertyName("direction")]
	public int Direction { get; set; }
	[JsonPropertyName("id")]
	public string Id { get; set; }
	[JsonPropertyName("remove_card")]
	public bool RemoveCard { get; set; }
}
