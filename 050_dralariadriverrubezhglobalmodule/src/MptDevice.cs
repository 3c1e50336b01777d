/*
 * One device entry of an MpT record, read from JSON with its nested CodeReaderSettings while the
 * integer fields stay raw numbers.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

public record MptDevice(
    [property: JsonPropertyName("deviceUID")] string DeviceUID,
    [property: JsonPropertyName("actionType")] int ActionType,
    [property: JsonPropertyName("codeReaderSettings")] CodeReaderSettings CodeReaderSettings,
    [property: JsonPropertyName("mptDeviceType")] int MptDeviceType
);
