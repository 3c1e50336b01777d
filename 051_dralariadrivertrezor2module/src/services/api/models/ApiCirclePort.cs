/*
 * One port entry of a circle, read from the JSON fields addr, timeout and type.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

public record ApiCirclePort(
    [property: JsonPropertyName("addr")] string Addr, 
    [property: JsonPropertyName("timeout")] long? Timeout, 
    [property: JsonPropertyName("type")] int? Type);
