using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types;

/// <summary>
/// Команда на исполнение: какая команда, её токен, объекты, к которым она применяется, и аргументы
/// </summary>
[Serializable]
public class ExCommandContainer
{
    [JsonPropertyName("commandGuid")]
    public required Guid CommandGuid { get; set; }
    [JsonPropertyName("commandToken")]
    public required Guid CommandToken { get; set; }
    [JsonPropertyName("objectsFor")]
    public required Guid[] ObjectsFor { get; set; }
    [JsonPropertyName("commandArgsTemplate")]
    public object[] CommandArgsTemplate { get; set; } = [];
}
