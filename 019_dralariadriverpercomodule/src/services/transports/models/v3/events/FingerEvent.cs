using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.events;

/// <summary>
/// Событие регистрации отпечатка пальца
/// </summary>
/// <param name="Event">Подтверждение, что отпечаток пальца был получен</param>
/// <param name="UserAcct">Логин пользователя (учетное имя пользователя), которому добавлялся отпечаток пальца</param>
/// <param name="FingerNum">Порядковый номер отпечатка пальца (от 1 до 10)</param>
/// <param name="Image">Скан отпечатка пальца в формате Base64</param>
/// <param name="Template">Шаблон отпечатка пальца в формате Base64</param>
public record struct FingerEvent(
    [property: JsonPropertyName("event")]string? Event,
    [property: JsonPropertyName("user_acct")]string? UserAcct,
    [property: JsonPropertyName("finger_num")]int FingerNum,
    [property: JsonPropertyName("image")]string? Image,
    [property: JsonPropertyName("template")]string? Template);
