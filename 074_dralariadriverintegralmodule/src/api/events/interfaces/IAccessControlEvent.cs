namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Событие системы контроля доступа
/// </summary>
public interface IAccessControlEvent : IIntegralEvent, IIntegralComment, IIntegralPlace
{
    /// <summary>
    /// Имя
    /// </summary>
    public string? Name { get; set; }
}
