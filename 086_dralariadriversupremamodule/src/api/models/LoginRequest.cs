/*
 * Login body that wraps the LoginUser credentials under the JSON key "User".
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class LoginRequest
{
    [JsonPropertyName("User")]
    public LoginUser User { get; set; }
}
