using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.verify;

/// <summary>
/// Ответы на запрос проверки.
/// </summary>
/// <param name="Verify">Идентификационный элемент проверки.</param>
public record struct VerifyRequest(
    [property: JsonPropertyName("verify")] Verify Verify);
