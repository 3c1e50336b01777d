namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Интерфейс оповещения системы об измененнии Учетной записи администратора
/// </summary>
public interface IIntegralAccount
{
    /// <summary>
    /// Учетная запись администратора.
    /// </summary>
    public string? Account { get; set; }
}
