using System.Text.Json;

namespace dralaria.driver.streletz.module.api;

/// <summary>
/// Конверт широковещательного события хаба: имя хаба-источника, имя события и полезная нагрузка.
/// </summary>
public readonly record struct BroadcastEnvelope(string SourceHubName, string EventName, object? Payload);
