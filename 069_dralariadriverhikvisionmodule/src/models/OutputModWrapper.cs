/*
 * Binds a JSON object whose OutputMod key holds one OutputMod record.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

public record OutputModWrapper([property: JsonPropertyName("OutputMod")] OutputMod OutputMod);
