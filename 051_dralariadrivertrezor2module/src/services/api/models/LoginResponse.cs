using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models;

/// <summary>
/// A response from the login endpoint
/// </summary>
/// <param name="Token">The access token</param>
/// <param name="Expires">Expiration date</param>
public record LoginResponse(
    
    [property: JsonPropertyName("token")]
    string Token,
    
    [property: JsonPropertyName("expires")]
    string Expires);
