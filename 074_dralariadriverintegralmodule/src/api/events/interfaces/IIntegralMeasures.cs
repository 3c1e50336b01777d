namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Интерфейс оповещения системы об измененнии мер
/// </summary>
public interface IIntegralMeasures
{
    /// <summary>
    /// Меры
    /// </summary>
    public string? Measures { get; set; }
}
