using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.verify;

/// <summary>
/// Идентификационный элемент проверки.
/// Ответ клиента на запрос проверки.
/// </summary>
/// <param name="Verify">Идентификационный элемент проверки.</param>
/// <param name="Control">Управляющее слово (только для ответа).</param>
public record struct VerifyResponse(
    [property: JsonPropertyName("verify")] Verify Verify,
    [property: JsonPropertyName("control")] string Control = "verify");
