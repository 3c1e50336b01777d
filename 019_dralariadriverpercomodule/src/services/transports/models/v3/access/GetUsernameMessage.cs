/*
 * Shapes a JSON request that pairs a "get" string with an Acct value under "user".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct GetUsernameMessage(
    [property: JsonPropertyName("get")]
    string Get,
    [property: JsonPropertyName("user")]
    Acct Acct
);
