using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api.model.v3.auth;

/// <summary>
/// Сообщение авторизации
/// </summary>
public record NeedAuthResponse(
    [property: JsonPropertyName("event")]
    string Event,
    [property: JsonPropertyName("need_auth")]
    NeedAuth NeedAuth);
