using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

/// <summary>
/// Represents the status of the connected peripheral devices
/// </summary>
/// <param name="OutputModList">Output module info</param>
/// <param name="OutputList">Output info</param>
/// <param name="SirenList">Siren info</param>
/// <param name="KeypadList">Keypad info</param>
/// <param name="RemoteList">Keyfob info</param>
/// <param name="ExtensionList">Extension module info</param>
/// <returns>
/// A new instance of <see cref="ExDevStatus"/>
/// </returns>
public record ExDevStatus(
    [property: JsonPropertyName("OutputModList")] List<OutputModWrapper> OutputModList,
    [property: JsonPropertyName("OutputList")] List<OutputWrapper> OutputList,
    [property: JsonPropertyName("SirenList")] List<SirenWrapper> SirenList,
    [property: JsonPropertyName("KeypadList")] List<KeypadWrapper> KeypadList,
    [property: JsonPropertyName("RemoteList")] List<RemoteWrapper> RemoteList,
    [property: JsonPropertyName("ExtensionList")] List<ExtensionModuleWrapper> ExtensionList
);
