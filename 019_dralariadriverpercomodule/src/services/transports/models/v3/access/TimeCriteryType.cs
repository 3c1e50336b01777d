namespace dralaria.driver.perco.module.services.transports.models.v3.access;

/// <summary>
/// Типы критериев по времени
/// </summary>
public enum TimeCriteryType
{
    /// <summary>
    /// Зона действия
    /// </summary>
    TimeZone,
    /// <summary>
    /// Еженедельный
    /// </summary>
    Weekly,
    /// <summary>
    /// Скользящий
    /// </summary>
    Sliding,
    /// <summary>
    /// Скользящий еженедельный
    /// </summary>
    SlidingWeekly,
    /// <summary>
    /// День еженедельного графика
    /// </summary>
    Day = Weekly,
}
