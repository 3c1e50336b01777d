/*
 * An immutable record bound from camelCase JSON by System.Text.Json through its primary
 * constructor.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// The three clause groups are typed object, so each holds any JSON shape as a JsonElement.
/// </summary>
public record RedIndicatorLogic(
    [property: JsonPropertyName("blink1ClausesGroup")] object Blink1ClausesGroup,
    [property: JsonPropertyName("blink3ClausesGroup")] object Blink3ClausesGroup,
    [property: JsonPropertyName("offClausesGroup")] object OffClausesGroup,
    [property: JsonPropertyName("useOffCounterLogic")] bool UseOffCounterLogic)
    ;
