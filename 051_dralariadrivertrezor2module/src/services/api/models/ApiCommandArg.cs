/*
 * One command argument from the API JSON, giving its type name and integer kind code.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

public record ApiCommandArg(
    [property: JsonPropertyName("type")]
    string Type,
    [property: JsonPropertyName("kind")]
    int Kind);
