/*
 * Login body serialized with System.Text.Json, with the feature profile nested inside a traits
 * object.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models.requests;

public record LoginRequest
{
    [JsonPropertyName("login")] public string Login { get; set; }

    [JsonPropertyName("password")] public string Password { get; set; }

    [JsonPropertyName("traits")] public Traits Traits { get; set; }

    public LoginRequest(string login, string password, string featureProfile)
    {
        Login = login;
        Password = password;
        // Wrapping the profile makes the JSON read traits: {feature_profile: value} instead of a
        // flat field.
        Traits = new(featureProfile);
    }
}

public record Traits(
    [property: JsonPropertyName("feature_profile")]
    string FeatureProfile);
