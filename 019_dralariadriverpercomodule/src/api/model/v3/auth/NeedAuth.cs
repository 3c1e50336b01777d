using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api.model.v3.auth;

/// <summary>
/// Контроллер хочет авторизоваться
/// </summary>
/// <param name="Salt">Соль для токена</param>
public record NeedAuth(
    [property:JsonPropertyName("salt")]
    string Salt);
