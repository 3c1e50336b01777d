namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Событие системы выявления паров
/// </summary>
public interface ISteamDetectorEvent : IIntegralEvent, IIntegralID, IIntegralMeasures, IIntegralPicture, IIntegralAccount
{
}
