namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Событие системы нейтронного каротажа
/// </summary>
public interface INeutronProbingEvent : IIntegralEvent, IIntegralComment, IIntegralID, IIntegralPlace
{
    /// <summary>
    /// Тип взрывчатки
    /// </summary>
    public string? ExplosiveType { get; set; }
    /// <summary>
    /// Локация
    /// </summary>
    public string? Location { get; set; }
}
