/*
 * Holds one direction entry in JSON form; System.Text.Json maps each positional property to the
 * key named in its attribute.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// As a positional record, it is built through its constructor when deserialized and compares by
/// value, but DirectionDevices compares by list reference, and members typed object deserialize as
/// JsonElement values.
/// </summary>
public record Direction(
    [property: JsonPropertyName("objectType")]
    int ObjectType,
    
    [property: JsonPropertyName("delay")]
    int Delay,
    
    [property: JsonPropertyName("hold")]
    int Hold,
    
    [property: JsonPropertyName("delayRegime")]
    int DelayRegime,
    
    [property: JsonPropertyName("logic")]
    Logic Logic,
    
    [property: JsonPropertyName("directionDevices")]
    IReadOnlyList<object> DirectionDevices,
    
    [property: JsonPropertyName("logicString")]
    string LogicString,
    
    [property: JsonPropertyName("imageSource")]
    string ImageSource,
    
    [property: JsonPropertyName("uid")]
    string Uid,
    
    [property: JsonPropertyName("no")]
    int No,
    
    [property: JsonPropertyName("name")]
    string Name,
    
    [property: JsonPropertyName("description")]
    object Description,
    
    [property: JsonPropertyName("presentationNameString")]
    string PresentationNameString
);
