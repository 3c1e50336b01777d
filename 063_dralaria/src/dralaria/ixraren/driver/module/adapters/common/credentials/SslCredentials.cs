/*
 * TLS settings read from JSON: PEM root certificates and a server name override.
 */
using System.Text.Json.Serialization;

namespace dralaria.ixraren.driver.module.adapters.common.credentials;

public record SslCredentials(
    [property: JsonPropertyName("pemRootCerts")]
    string PemRootCerts,
    [property: JsonPropertyName("serverNameOverride")]
    string ServerNameOverride
);
