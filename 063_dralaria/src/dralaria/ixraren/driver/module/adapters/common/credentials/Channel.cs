/*
 * Connection settings; BaseClient uses ServerEndpoint as host and port for its https channel.
 */
using System.Text.Json.Serialization;

namespace dralaria.ixraren.driver.module.adapters.common.credentials;

public record Channel(
    [property: JsonPropertyName("serverEndpoint")]
    string ServerEndpoint,
    [property: JsonPropertyName("sslCredentials")]
    SslCredentials SslCredentials
);
