namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Интерфейс оповещения системы об измененнии комментария
/// </summary>
public interface IIntegralComment
{
    /// <summary>
    /// Комментарии
    /// </summary>
    public string? Comment { get; set; }
}
