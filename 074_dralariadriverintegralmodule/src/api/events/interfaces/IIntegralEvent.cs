namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Интерфейс предоставляющий основные свойства всех уведомлений системы
/// </summary>
public interface IIntegralEvent
{
    /// <summary>
    /// Дата и время события
    /// </summary>
    public DateTime Time { get; set; }
    
    /// <summary>
    /// Уникльный идентификатор уведомления
    /// </summary>
    public string EventID { get; }

    /// <summary>
    /// Имя системы
    /// </summary>
    public string SystemName { get; }
}
