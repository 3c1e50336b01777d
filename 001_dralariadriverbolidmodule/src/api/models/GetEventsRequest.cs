namespace dralaria.driver.bolid.module.api.models;

/// <summary>
/// Запрос списка событий
/// </summary>
public record GetEventsRequest : RequestWithToken
{
    /// <summary>
    /// Начало интервала
    /// </summary>
    public DateTime BeginTime { get; set; }

    /// <summary>
    /// Конец интервала
    /// </summary>
    public DateTime EndTime { get; set; }

    /// <summary>
    /// Смещение выборки
    /// </summary>
    public int Offset { get; set; }

    /// <summary>
    /// Кол-во записей
    /// </summary>
    public int Count { get; set; }

    /// <summary>
    /// Фильтрация по типам событий
    /// </summary>
    public TEventType[]? EventTypes { get; set; }

    /// <summary>
    /// Фильтрация по типам владельцев событий
    /// </summary>
    public TPersonData[]? Persons { get; set; }

    /// <summary>
    /// Фильтрация по точкам прохода
    /// </summary>
    public TEntryPoint[]? EntryPoints { get; set; }

    /// <summary>
    /// Фильтрация по шлейфам
    /// </summary>
    public TSection[]? Sections { get; set; }

    /// <summary>
    /// Фильтрация по группам шлейфов
    /// </summary>
    public TSectionsGroup[]? SectionsGroups { get; set; }
}
