using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api.model.v3.auth;

/// <summary>
/// Хэш для авторизации
/// </summary>
public record Auth([property: JsonPropertyName("hash")] string Hash);
