/*
 * Shapes a JSON request that pairs a "set" string with a full User object under "user".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct UserSetMessage(
    [property: JsonPropertyName("set")]
    string Set,
    [property: JsonPropertyName("user")]
    User User
);
