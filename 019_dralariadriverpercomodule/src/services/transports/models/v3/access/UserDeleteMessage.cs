/*
 * Request pairing "set" with an untyped "user"; System.Text.Json writes the assigned runtime type,
 * or null when left at its default.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct UserDeleteMessage(
    [property: JsonPropertyName("set")]
    string Set,
    [property: JsonPropertyName("user")]
    object User = null!
);
