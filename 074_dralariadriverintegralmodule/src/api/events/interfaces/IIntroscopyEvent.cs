namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Событие системы интроскопии
/// </summary>
public interface IIntroscopyEvent : IIntegralEvent, IIntegralID, IIntegralAccount, IIntegralPicture
{
    /// <summary>
    /// Результат
    /// </summary>
    public string? Result { get; set; }
}
