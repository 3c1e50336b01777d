/*
 * Immutable record for one output entry in a JSON payload. Each positional parameter is tied to an
 * exact camelCase key through JsonPropertyName, so System.Text.Json reads and writes those names.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models
{
    /// <summary>
    /// Status, Charge, RelayAttrib and Linkage are plain strings, so any value passes through
    /// unchecked. Keys missing from the JSON leave the lists null and the numbers zero.
    /// </summary>
    public record Output(
        [property: JsonPropertyName("id")] int Id,
        [property: JsonPropertyName("name")] string Name,
        [property: JsonPropertyName("status")] string Status,
        [property: JsonPropertyName("tamperEvident")] bool TamperEvident,
        [property: JsonPropertyName("charge")] string Charge,
        [property: JsonPropertyName("accessModuleType")] string AccessModuleType,
        [property: JsonPropertyName("relayAttrib")] string RelayAttrib,
        [property: JsonPropertyName("scenarioType")] List<string> ScenarioType,
        [property: JsonPropertyName("subSystemList")] List<int> SubSystemList,
        [property: JsonPropertyName("linkage")] string Linkage,
        [property: JsonPropertyName("deviceNo")] int DeviceNo
    );
}
