using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.verify;
/// <summary>
/// Идентификационный элемент
/// </summary>
public record struct VerifyResult(
    [property: JsonPropertyName("verify")] string Verify,
    [property: JsonPropertyName("control")] string Control
);
