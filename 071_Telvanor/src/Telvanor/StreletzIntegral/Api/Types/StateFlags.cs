/*
 * Binds a set of JSON booleans by fixed camelCase names. Flags missing from the JSON stay false,
 * so an absent flag reads the same as one sent as false. A number or a string in place of a
 * boolean fails deserialization.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

/// <summary>
/// Набор признаков состояния объекта
/// </summary>
[Serializable]
public class StateFlags
{
    [JsonPropertyName("delaysGuardOn")]
    public bool DelaysGuardOn { get; set; }
    [JsonPropertyName("warningGuard")]
    public bool WarningGuard { get; set; }
    [JsonPropertyName("warningPanic")]
    public bool WarningPanic { get; set; }
    [JsonPropertyName("warningFire")]
    public bool WarningFire { get; set; }
    [JsonPropertyName("warningTechnological")]
    public bool WarningTechnological { get; set; }
    [JsonPropertyName("disrepairsDisrepair")]
    public bool DisrepairsDisrepair { get; set; }
    [JsonPropertyName("break")]
    public bool Break { get; set; }
    [JsonPropertyName("block")]
    public bool Block { get; set; }
    [JsonPropertyName("activation")]
    public bool Activation { get; set; }
}
