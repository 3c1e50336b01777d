/*
 * Maps a JSON object of ten clause groups, one flag and three indicator logic entries onto an
 * immutable positional record, and binds each property to its camelCase JSON key through
 * System.Text.Json attributes.
 */
using System.Text.Json.Serialization;


namespace dralaria.driver.rubezh_global.module.models
{
    /// <summary>
    /// Every member but the flag is typed as object, so System.Text.Json turns each into a
    /// JsonElement, and callers must read its structure themselves.
    /// </summary>
    public record AutomaticOffLogic(
        [property: JsonPropertyName("onClausesGroup")] object OnClausesGroup,
        [property: JsonPropertyName("offClausesGroup")] object OffClausesGroup,
        [property: JsonPropertyName("on2ClausesGroup")] object On2ClausesGroup,
        [property: JsonPropertyName("onNowClausesGroup")] object OnNowClausesGroup,
        [property: JsonPropertyName("offNowClausesGroup")] object OffNowClausesGroup,
        [property: JsonPropertyName("stopClausesGroup")] object StopClausesGroup,
        [property: JsonPropertyName("onManualRegimeClausesGroup")] object OnManualRegimeClausesGroup,
        [property: JsonPropertyName("offManualRegimeClausesGroup")] object OffManualRegimeClausesGroup,
        [property: JsonPropertyName("manualOffClausesGroup")] object ManualOffClausesGroup,
        [property: JsonPropertyName("manualOnClausesGroup")] object ManualOnClausesGroup,
        [property: JsonPropertyName("useOffCounterLogic")] bool UseOffCounterLogic,
        [property: JsonPropertyName("redIndicatorLogic")] object RedIndicatorLogic,
        [property: JsonPropertyName("greenIndicatorLogic")] object GreenIndicatorLogic,
        [property: JsonPropertyName("yellowIndicatorLogic")]
        object YellowIndicatorLogic
    );
}
