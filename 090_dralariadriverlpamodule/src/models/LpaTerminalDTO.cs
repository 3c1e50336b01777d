/*
 * A terminal with state, address, task and child panels, keyed by its numeric Id.
 */
using dralaria.driver.lpa.module.extensions;
using dralaria.driver.lpa.module.utils;
using System.Text.Json.Serialization;

namespace dralaria.driver.lpa.module.models;

public record LpaTerminalDTO : IGetLpaObject
{
	[JsonPropertyName("id")]
	[JsonConverter(typeof(StringToIntegerJsonConverter))]
	public int Id { get; set; } = 0;

	[JsonPropertyName("state")]
	[JsonConverter(typeof(StringToIntegerJsonConverter))]
	public int State { get; set; } = 0;

	[JsonPropertyName("name")]
	public string Name { get; set; } = string.Empty;

	[JsonPropertyName("ip")]
	public string IP { get; set; } = string.Empty;

	/// <summary>
	/// Task defaults to the text "0", not empty.
	/// </summary>
	[JsonPropertyName("task")]
	public string Task { get; set; } = 0.ToString();

	/// <summary>
	/// Panels come from panelChildren; an absent key leaves an empty array.
	/// </summary>
	[JsonPropertyName("panelChildren")]
	public LpaPanelDTO[] Panels { get; set; } = [];

	/// <summary>
	/// An absent id leaves Id 0, giving ToTerminalId(0).
	/// </summary>
	public string GetObjectId() => LpaIdExtensions.ToTerminalId(Id);
}
