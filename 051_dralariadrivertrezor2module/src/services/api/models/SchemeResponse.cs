using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

/// <summary>
/// Returns circle and device schemes
/// </summary>
/// <param name="Circles">Circles in this installation by circle id</param>
public record SchemeResponse(
    [property: JsonPropertyName("circles")]
    Dictionary<string, ApiCircle>? Circles);
