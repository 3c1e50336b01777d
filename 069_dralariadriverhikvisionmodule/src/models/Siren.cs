/*
 * Immutable record for one siren entry in a JSON payload. It uses the same JsonPropertyName key
 * binding as Output, with sirenAttrib, model and seq in place of that record's relay fields.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models
{
    /// <summary>
    /// Seq is held as a string rather than a number, so it is never parsed. SubSystemList stays
    /// null when its key is absent.
    /// </summary>
    public record Siren(
        [property: JsonPropertyName("id")] int Id,
        [property: JsonPropertyName("name")] string Name,
        [property: JsonPropertyName("status")] string Status,
        [property: JsonPropertyName("tamperEvident")] bool TamperEvident,
        [property: JsonPropertyName("charge")] string Charge,
        [property: JsonPropertyName("sirenAttrib")] string SirenAttrib,
        [property: JsonPropertyName("accessModuleType")] string AccessModuleType,
        [property: JsonPropertyName("model")] string Model,
        [property: JsonPropertyName("seq")] string Seq,
        [property: JsonPropertyName("subSystemList")] List<int> SubSystemList,
        [property: JsonPropertyName("deviceNo")] int DeviceNo
    );
}
