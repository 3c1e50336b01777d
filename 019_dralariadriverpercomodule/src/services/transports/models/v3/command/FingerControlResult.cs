using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;
/// <summary>
/// Документация
/// </summary>
public record struct FingerControlResult(
    [property: JsonPropertyName("result")]
    FingerControlAnswer Answer,
    [property: JsonPropertyName("finger")]
    FingerSettings Finger
    );
