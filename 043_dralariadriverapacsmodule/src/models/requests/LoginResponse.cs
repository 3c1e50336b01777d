/*
 * Deserialization target that reads only the token field of a login reply.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models.requests;

public record LoginResponse
{
    [JsonPropertyName("token")]
    public string Token { get; set; }
}
