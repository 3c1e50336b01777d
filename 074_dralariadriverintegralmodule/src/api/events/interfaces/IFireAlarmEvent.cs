namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Событие системы пожарной автоматики
/// </summary>
public interface IFireAlarmEvent : IIntegralEvent, IIntegralComment, IIntegralCategory
{
    /// <summary>
    /// Fire zone is kept as free text, and may be null.
    /// </summary>
    public string? Zone { get; set; }
}
