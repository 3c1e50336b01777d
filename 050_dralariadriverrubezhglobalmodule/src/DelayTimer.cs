/*
 * Immutable JSON-mapped pair of an integer delay value and a string naming its type.
 */
namespace dralaria.driver.rubezh_global.module.models;

public record DelayTimer
(
    [property: System.Text.Json.Serialization.JsonPropertyName("delayValue")]
    int DelayValue,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("delayType")]
    string DelayType
);
