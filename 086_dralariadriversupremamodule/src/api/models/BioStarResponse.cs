using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

/// <summary>
/// The result block of every answer: code "0" is success, any other code carries its message.
/// </summary>
public class BioStarResponse
{
    [JsonPropertyName("code")]
    public string? Code { get; set; }

    [JsonPropertyName("message")]
    public string? Message { get; set; }
}

public class LoginUser
{
    [JsonPropertyName("login_id")]
    public string Login_id { get; set; } = "";

    [JsonPropertyName("password")]
    public string Password { get; set; } = "";
}
