using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api.model.v3.auth;

/// <summary>
/// Сообщение с результатом авторизации
/// </summary>
public record AuthResult([property: JsonPropertyName("answer")] AnswerAuth Answer);
