namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Интерфейс оповещения системы об измененнии адреса устройства
/// </summary>
public interface IIntegralPlace
{
    /// <summary>
    /// Адрес устройства
    /// </summary>
    public string? Place { get; set; }
}
