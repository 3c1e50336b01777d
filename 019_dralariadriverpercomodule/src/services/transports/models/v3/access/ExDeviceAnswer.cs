namespace dralaria.driver.perco.module.services.transports.models.v3.access;

using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// Доступ, ответ сервера.
/// </summary>
public record struct ExDeviceAnswer(
    [property: JsonPropertyName("exdev_dir")] string ExdevDir);

/// <summary>
/// Доступ, результат запроса.
/// </summary>
public record struct ExDeviceResult(
    [property: JsonPropertyName("answer")] ExDeviceAnswer Answer, 
    [property: JsonPropertyName("exdev_dir")] ExDevice Device);
