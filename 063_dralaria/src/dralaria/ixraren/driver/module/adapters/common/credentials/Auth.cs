/*
 * Authentication section of Credentials, holding the API-key pair under apiKeyAuth.
 */
using System.Text.Json.Serialization;

namespace dralaria.ixraren.driver.module.adapters.common.credentials;

public record Auth(
    [property: JsonPropertyName("apiKeyAuth")]
    ApiKeyAuth ApiKeyAuth
); 
