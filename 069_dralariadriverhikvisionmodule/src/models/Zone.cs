/*
 * Describes one zone's configuration and live state in the form System.Text.Json reads it: flags,
 * strings, numbers and two nested lists. Related channels arrive as a list of RelatedChanWrapper
 * objects that each hold one RelatedChan, so callers unwrap twice to reach a channel number.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

/// <summary>
/// Each property binds to the JSON key in its attribute, so renaming a property leaves
/// serialization unchanged. RelatedChanList keeps a capital first letter, unlike the other keys.
/// </summary>
public record Zone(
    [property: JsonPropertyName("id")]
    int Id,
    [property: JsonPropertyName("name")]
    string Name,
    [property: JsonPropertyName("status")]
    string Status,
    [property: JsonPropertyName("accessModuleType")]
    string AccessModuleType,
    [property: JsonPropertyName("zoneAttrib")]
    string ZoneAttrib,
    [property: JsonPropertyName("tamperEvident")]
    bool TamperEvident,
    [property: JsonPropertyName("shielded")]
    bool Shielded,
    [property: JsonPropertyName("bypassed")]
    bool Bypassed,
    [property: JsonPropertyName("armed")]
    bool Armed,
    [property: JsonPropertyName("isArming")]
    bool IsArming,
    [property: JsonPropertyName("alarm")]
    bool Alarm,
    [property: JsonPropertyName("reason")]
    string Reason,
    [property: JsonPropertyName("isMasking")]
    bool IsMasking,
    [property: JsonPropertyName("subSystemNo")]
    int SubSystemNo,
    [property: JsonPropertyName("linkageSubSystem")]
    List<int> LinkageSubSystem,
    [property: JsonPropertyName("RelatedChanList")]
    List<RelatedChanWrapper> RelatedChanList,
    [property: JsonPropertyName("detectorType")]
    string DetectorType,
    [property: JsonPropertyName("stayAway")]
    bool StayAway,
    [property: JsonPropertyName("zoneType")]
    string ZoneType,
    [property: JsonPropertyName("deviceNo")]
    int DeviceNo);
