namespace dralaria.driver.bolid.module.api.models;

/// <summary>
/// Запрос обновления класса АД для локального сохранения аналога информации об АД
/// </summary>
public record UpdatePersonRequest : RequestWithToken
{
    /// <summary>
    /// Данные владельца доступа класса АД для обновления в локальной БД
    /// </summary>
    public required TPersonData PersonData { get; set; }
}
