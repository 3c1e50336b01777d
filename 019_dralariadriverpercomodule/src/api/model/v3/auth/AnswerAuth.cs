using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api.model.v3.auth;

/// <summary>
/// Токен авторизации
/// </summary>
public record AnswerAuth([property: JsonPropertyName("auth")] string Auth);
