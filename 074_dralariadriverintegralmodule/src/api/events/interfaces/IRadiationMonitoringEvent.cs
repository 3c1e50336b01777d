namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Событие системы радиационного контроля
/// </summary>
public interface IRadiationMonitoringEvent : IIntegralEvent, IIntegralCategory, IIntegralID, IIntegralPicture, IIntegralAccount, IIntegralMeasures
{
}
