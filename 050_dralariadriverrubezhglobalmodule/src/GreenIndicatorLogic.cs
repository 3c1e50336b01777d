/*
 * Record binding indicator logic from JSON: three clause groups kept as untyped objects, plus a
 * boolean flag for off-counter logic.
 */
namespace dralaria.driver.rubezh_global.module.models;

using System.Text.Json.Serialization;

public record GreenIndicatorLogic(
    [property: JsonPropertyName("blink1ClausesGroup")] object Blink1ClausesGroup,
    [property: JsonPropertyName("blink3ClausesGroup")] object Blink3ClausesGroup,
    [property: JsonPropertyName("offClausesGroup")] object OffClausesGroup,
    [property: JsonPropertyName("useOffCounterLogic")] bool UseOffCounterLogic
);
