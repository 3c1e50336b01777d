namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Событие системы досмотра на выявление металлических предметов
/// </summary>
public interface IMetalDetectorEvent : IIntegralEvent, IIntegralID, IIntegralPicture, IIntegralAccount
{
}
