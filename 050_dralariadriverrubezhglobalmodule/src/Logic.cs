/*
 * Maps JSON to records that hold a catalogue list and a set of clause groups. The clause groups
 * cover on, off, stop and manual actions, alongside red, green and yellow indicator logic.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Entries are typed as object, so System.Text.Json yields each one as a JsonElement instead of a
/// model.
/// </summary>
public record KdDoorsCatalogueStructure(
	[property: JsonPropertyName("catalogues")]
	IReadOnlyList<object> Catalogues)
{
}

/// <summary>
/// Only the on group has a typed model; the other nine clause groups are object, so they arrive as
/// JsonElement values, or null when absent.
/// </summary>
public record Logic(
	[property: JsonPropertyName("onClausesGroup")]
	OnClausesGroup OnClausesGroup,
	[property: JsonPropertyName("offClausesGroup")]
	object OffClausesGroup,
	[property: JsonPropertyName("on2ClausesGroup")]
	object On2ClausesGroup,
	[property: JsonPropertyName("onNowClausesGroup")]
	object OnNowClausesGroup,
	[property: JsonPropertyName("offNowClausesGroup")]
	object OffNowClausesGroup,
	[property: JsonPropertyName("stopClausesGroup")]
	object StopClausesGroup,
	[property: JsonPropertyName("onManualRegimeClausesGroup")]
	object OnManualRegimeClausesGroup,
	[property: JsonPropertyName("offManualRegimeClausesGroup")]
	object OffManualRegimeClausesGroup,
	[property: JsonPropertyName("manualOffClausesGroup")]
	object ManualOffClausesGroup,
	[property: JsonPropertyName("manualOnClausesGroup")]
	object ManualOnClausesGroup,
	[property: JsonPropertyName("useOffCounterLogic")]
	bool UseOffCounterLogic,
	[property: JsonPropertyName("redIndicatorLogic")]
	RedIndicatorLogic RedIndicatorLogic,
	[property: JsonPropertyName("greenIndicatorLogic")]
	GreenIndicatorLogic GreenIndicatorLogic,
	[property: JsonPropertyName("yellowIndicatorLogic")]
	YellowIndicatorLogic YellowIndicatorLogic
	);
