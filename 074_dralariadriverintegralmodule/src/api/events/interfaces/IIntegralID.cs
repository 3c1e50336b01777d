namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Интерфейс оповещения системы об измененнии уникального идентификатора
/// </summary>
public interface IIntegralID
{
    /// <summary>
    /// ID
    /// </summary>
    public string? ID { get; set; }
}
