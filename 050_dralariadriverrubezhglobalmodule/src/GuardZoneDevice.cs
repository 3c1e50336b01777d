/*
 * Positional record describing one device in a guard zone, serialized with System.Text.Json under
 * camelCase names.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

public record GuardZoneDevice(string DeviceUID, int ActionType, CodeReaderSettings CodeReaderSettings)
{
    /// <summary>
    /// Each property redeclares its positional parameter so the JSON name attribute applies, and is
    /// initialized from it.
    /// </summary>
    [JsonPropertyName("deviceUID")]
    public string DeviceUID { get; init; } = DeviceUID;

    [JsonPropertyName("actionType")]
    public int ActionType { get; init; } = ActionType;

    [JsonPropertyName("codeReaderSettings")]
    public CodeReaderSettings CodeReaderSettings { get; init; } = CodeReaderSettings;
}
