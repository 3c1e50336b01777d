/*
 * Immutable record that System.Text.Json deserializes a state snapshot into. It holds one list of
 * State per object category, a single global State with its string form, and a list of
 * measure-parameter strings. Each positional parameter gets its JSON name from a property-targeted
 * JsonPropertyName attribute, so renaming a C# parameter leaves the wire format unchanged.
 */
namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// With default options, the deserializer binds JSON members to these constructor parameters by
/// matching property names. A member absent from the JSON leaves its parameter at default, so any
/// list here may arrive null rather than empty.
/// </summary>
public record StatesResponce
(
    [property: System.Text.Json.Serialization.JsonPropertyName("deviceStates")]
    System.Collections.Generic.IReadOnlyList<State> DeviceStates,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("zoneStates")]
    System.Collections.Generic.IReadOnlyList<State> ZoneStates,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("directionStates")]
    System.Collections.Generic.IReadOnlyList<State> DirectionStates,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("pumpStationStates")]
    System.Collections.Generic.IReadOnlyList<State> PumpStationStates,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("mptStates")]
    System.Collections.Generic.IReadOnlyList<State> MptStates,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("delayStates")]
    System.Collections.Generic.IReadOnlyList<State> DelayStates,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("globalPimState")]
    State GlobalPimState,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("globalPimString")]
    string GlobalPimString,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("guardZoneStates")]
    System.Collections.Generic.IReadOnlyList<State> GuardZoneStates,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("doorStates")]
    System.Collections.Generic.IReadOnlyList<State> DoorStates,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("skdZoneStates")]
    System.Collections.Generic.IReadOnlyList<State> SkdZoneStates,
    
    [property: System.Text.Json.Serialization.JsonPropertyName("deviceMeasureParameters")]
    System.Collections.Generic.IReadOnlyList<string> DeviceMeasureParameters
);
