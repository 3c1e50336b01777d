/*
 * Gathers a code reader's settings into one immutable record read by System.Text.Json, with nested
 * settings objects and a numeric double-authentication code.
 */
using System.Text.Json.Serialization;
namespace dralaria.driver.rubezh_global.module.models;
/// <summary>
/// Auth2CardUIDs is a list of object, so its items deserialize as JsonElement values.
/// </summary>
public record CodeReaderSettings(
    [property: JsonPropertyName("setGuardSettings")] SetGuardSettings SetGuardSettings,
    [property: JsonPropertyName("resetGuardSettings")] ResetGuardSettings ResetGuardSettings,
    [property: JsonPropertyName("changeGuardSettings")] ChangeGuardSettings ChangeGuardSettings,
    [property: JsonPropertyName("alarmSettings")] AlarmSettings AlarmSettings,
    [property: JsonPropertyName("mptSettings")] MptSettings MptSettings,
    [property: JsonPropertyName("doubleAuthType")] int DoubleAuthType,
    [property: JsonPropertyName("auth2CardUIDs")] IReadOnlyList<object> Auth2CardUIDs );
