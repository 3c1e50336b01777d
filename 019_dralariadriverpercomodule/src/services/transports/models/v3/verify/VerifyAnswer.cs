using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.verify;

/// <summary>
/// Идентификационный элемент
/// </summary>
public record struct VerifyAnswer(
    [property: JsonPropertyName("result")] VerifyResult Result,
    [property: JsonPropertyName("verify")] Verify Verify);
