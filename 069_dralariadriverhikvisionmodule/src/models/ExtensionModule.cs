/*
 * Immutable record that binds one extension module JSON object to typed properties, each tied to
 * its camelCase key through JsonPropertyName.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

/// <summary>
/// address, chargeValue and temperature bind as int, so a quoted or fractional JSON value fails
/// deserialization under default options.
/// </summary>
public record ExtensionModule(
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("seq")] string Seq,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("address")] int Address,
    [property: JsonPropertyName("linkageAddress")] int LinkageAddress,
    [property: JsonPropertyName("type")] string Type,
    [property: JsonPropertyName("status")] string Status,
    [property: JsonPropertyName("tamperEvident")] bool TamperEvident,
    [property: JsonPropertyName("moduleAttrib")] string ModuleAttrib,
    [property: JsonPropertyName("charge")] string Charge,
    [property: JsonPropertyName("chargeValue")] int ChargeValue,
    [property: JsonPropertyName("temperature")] int Temperature);
