namespace dralaria.driver.bolid.module.api.models;

/// <summary>
/// Запрос на блокирование физ. лица
/// </summary>
public record BlockPersonRequest : RequestWithToken
{
    /// <summary>
    /// Данные владельца доступа
    /// </summary>
    public required TPersonData PersonData { get; set; }

    /// <summary>
    /// Блокирование
    /// </summary>
    public bool Blocked { get; set; }
}
