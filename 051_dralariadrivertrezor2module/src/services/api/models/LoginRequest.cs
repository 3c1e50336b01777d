/*
 * Login body, serialized with lower-case username and password keys.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.trezor2.module.services.api.models
{
    public record LoginRequest(
        [property: JsonPropertyName("username")] string Username,
        [property: JsonPropertyName("password")] string Password);
}
