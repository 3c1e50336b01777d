/*
 * Immutable record for a JSON body holding position and maxResult integers, account and device
 * serial strings, a Filter array, and start and stop times as plain strings.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

/// <summary>
/// The key "Filter" is capitalised while the other keys are camel-cased; JsonPropertyName sets each
/// key exactly and overrides any naming policy.
/// </summary>
public record EventSearchDescription(
    [property: JsonPropertyName("position")] int Position,
    [property: JsonPropertyName("maxResult")] int MaxResult,
    [property: JsonPropertyName("accountID")] string AccountID,
    [property: JsonPropertyName("devSerial")]  string DevSerial,
    [property: JsonPropertyName("Filter")]  Filter[] Filter,
    [property: JsonPropertyName("startTime")]  string StartTime,
    [property: JsonPropertyName("stopTime")]  string StopTime
);
