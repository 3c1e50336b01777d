namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Событие системы газового анализа
/// </summary>
public interface IGasAnalysisEvent : IIntegralEvent, IIntegralComment, IIntegralPlace, IIntegralID
{
    /// <summary>
    /// Концентрация
    /// </summary>
    public string? Concentration { get; set; }
    /// <summary>
    /// Предельная концентрация
    /// </summary>
    public string? ConcentrationLimit { get; set; }
    /// <summary>
    /// Тип горючего газа
    /// </summary>
    public string? GasType { get; set; }
}
