namespace dralaria.driver.rubezh_global.module.models.db;

/// <summary>
/// Описание ФС
/// </summary>
public record RubezhServer
{
    /// <summary>
    /// Uid записи
    /// </summary>
    public string? Id { get; set; }

    /// <summary>
    /// Адрес сервера
    /// </summary>
    public string Url { get; set; }

    /// <summary>
    /// UTC записи событии
    /// </summary>
    public long UtcKeyEvent { get; set; }
}
