namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Интерфейс оповещения системы об измененнии категории
/// </summary>
public interface IIntegralCategory
{
    /// <summary>
    /// Категория
    /// </summary>
    public string? Category { get; set; }
}
