/*
 * Shapes a JSON request that pairs a "set" string with an Acct value under "user".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct UserClearMessage(
    [property: JsonPropertyName("set")]
    string Set,
    [property: JsonPropertyName("user")]
    Acct Acct
);
