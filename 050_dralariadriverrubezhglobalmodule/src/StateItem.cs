using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models;

/// <summary>
/// Описание состояния
/// </summary>
/// <param name="StateClass">Класс состояния</param>
/// <param name="Name">Название состояния</param>
/// <param name="IconName">Название иконки</param>
/// <param name="Color">Цвет состояния</param>
[Serializable]
public record StateItem([property: JsonPropertyName("stateClass")] int StateClass, [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("iconName")] string IconName, [property: JsonPropertyName("color")] string Color);
