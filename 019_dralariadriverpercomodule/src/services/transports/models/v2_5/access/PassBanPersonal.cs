#region

using System.Text.Json.Serialization;

#endregion

namespace dralaria.driver.perco.module.services.transports.models.v2_5.access;

/// <summary>
/// Personal ban with card identifier; Id stays null when the JSON omits it.
/// </summary>
public record struct PassBanPersonal
{
	[JsonPropertyName("number")]
	public int Number { get; set; }
	[JsonPropertyName("direction")]
	public int Direction { get; set; }
	[JsonPropertyName("id")]
	public string Id { get; set; }
	/// <summary>
	/// When the key is missing, RemoveCard deserializes as false.
	/// </summary>
	[JsonPropertyName("remove_card")]
	public bool RemoveCard { get; set; }
	[JsonPropertyName("command_source")] 
	public string CommandSource { get; set; }
}
