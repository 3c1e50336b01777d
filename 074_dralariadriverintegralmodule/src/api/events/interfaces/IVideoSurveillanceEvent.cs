namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Событие системы видео наблюдения
/// </summary>
public interface IVideoSurveillanceEvent : IIntegralEvent, IIntegralComment, IIntegralCategory, IIntegralID
{
    /// <summary>
    /// Ключ приоритета события
    /// </summary>
    public int? Priority { get; set; }
}
