/*
 * Immutable pass event read from JSON: access point, direction, reason code and text, employee and
 * card key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.norrinix2.module.api;

/// <summary>
/// A record struct, so each event is a value copied on assignment; alcValue and zoneId are nullable
/// and stay null when absent from the JSON.
/// </summary>
public record struct PassEventData(
    [property: JsonPropertyName("accessPointId")] int AccessPointId,
    [property: JsonPropertyName("direction")] string Direction,
    [property: JsonPropertyName("passReasonCode")] int PassReasonCode,
    [property: JsonPropertyName("passReason")] string PassReason,
    [property: JsonPropertyName("employeeId")] int EmployeeId,
    [property: JsonPropertyName("cardKey")] string CardKey,
    [property: JsonPropertyName("alcValue")] double? AlcValue,
    [property: JsonPropertyName("zoneId")] int? ZoneId
);
