/*
 * Record that binds one output module JSON object, with each property tied to its lowercase key
 * through JsonPropertyName.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

/// <summary>
/// Unlike ExtensionModule, this record carries signal and model but has no name, address or type.
/// </summary>
public record OutputMod(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("seq")] string Seq,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("tamperEvident")] bool TamperEvident,
    [property: JsonPropertyName("charge")] string Charge,
    [property: JsonPropertyName("chargeValue")] int ChargeValue,
    [property: JsonPropertyName("signal")] int Signal,
    [property: JsonPropertyName("model")] string Model,
    [property: JsonPropertyName("temperature")] int Temperature);
