/*
 * Describes one device command as read from the API JSON: its name plus its input and output
 * argument lists.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

public record ApiCommand(
    [property: JsonPropertyName("name")]
    string Name,
    [property: JsonPropertyName("arguments_in")]
    ApiCommandArg[] ArgumentsIn,
    [property: JsonPropertyName("arguments_out")]
    ApiCommandArg[] ArgumentsOut);
