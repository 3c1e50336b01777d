/*
 * Declares an immutable positional record that maps a JSON object of clause groups and indicator
 * logic onto properties through System.Text.Json name attributes. Every field except
 * UseOffCounterLogic is typed dynamic, so its content stays a loosely typed value and not a fixed
 * model.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// With default System.Text.Json options, the dynamic properties arrive as JsonElement values. A
/// key missing from the JSON leaves its parameter null, or false for UseOffCounterLogic.
/// </summary>
public record AutomaticOnLogic(
    [property: JsonPropertyName("onClausesGroup")] dynamic OnClausesGroup,
    [property: JsonPropertyName("offClausesGroup")] dynamic OffClausesGroup,
    [property: JsonPropertyName("on2ClausesGroup")] dynamic On2ClausesGroup,
    [property: JsonPropertyName("onNowClausesGroup")] dynamic OnNowClausesGroup,
    [property: JsonPropertyName("offNowClausesGroup")] dynamic OffNowClausesGroup,
    [property: JsonPropertyName("stopClausesGroup")] dynamic StopClausesGroup,
    [property: JsonPropertyName("onManualRegimeClausesGroup")] dynamic OnManualRegimeClausesGroup,
    [property: JsonPropertyName("offManualRegimeClausesGroup")] dynamic OffManualRegimeClausesGroup,
    [property: JsonPropertyName("manualOffClausesGroup")] dynamic ManualOffClausesGroup,
    [property: JsonPropertyName("manualOnClausesGroup")] dynamic ManualOnClausesGroup,
    [property: JsonPropertyName("useOffCounterLogic")] bool UseOffCounterLogic,
    [property: JsonPropertyName("redIndicatorLogic")] dynamic RedIndicatorLogic,
    [property: JsonPropertyName("greenIndicatorLogic")] dynamic GreenIndicatorLogic,
    [property: JsonPropertyName("yellowIndicatorLogic")] dynamic YellowIndicatorLogic
);
