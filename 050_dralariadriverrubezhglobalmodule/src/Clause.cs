/*
 * Holds one clause of a condition as an immutable record that System.Text.Json maps through the
 * attribute names; the three integer fields carry numeric type codes.
 */
using System.Text.Json.Serialization;
namespace dralaria.driver.rubezh_global.module.models;
/// <summary>
/// Only DeviceUIDs is typed as strings; the other UID lists are object, so their items deserialize
/// as JsonElement values, not a concrete type.
/// </summary>
public record Clause(
    [property: JsonPropertyName("clauseConditionType")] int ClauseConditionType,
    [property: JsonPropertyName("stateType")] int StateType,
    [property: JsonPropertyName("deviceUIDs")] IReadOnlyList<string> DeviceUIDs,
    [property: JsonPropertyName("zoneUIDs")] IReadOnlyList<object> ZoneUIDs,
    [property: JsonPropertyName("guardZoneUIDs")] IReadOnlyList<object> GuardZoneUIDs,
    [property: JsonPropertyName("directionUIDs")] IReadOnlyList<object> DirectionUIDs,
    [property: JsonPropertyName("delayUIDs")] IReadOnlyList<object> DelayUIDs,
    [property: JsonPropertyName("doorUIDs")] IReadOnlyList<object> DoorUIDs,
    [property: JsonPropertyName("mptuiDs")] IReadOnlyList<object> MptuiDs,
    [property: JsonPropertyName("pumpStationsUIDs")] IReadOnlyList<object> PumpStationsUIDs,
    [property: JsonPropertyName("clauseOperationType")] int ClauseOperationType );
