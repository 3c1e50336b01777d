namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Интерфейс оповещения системы об измененнии фотографии
/// </summary>
public interface IIntegralPicture
{
    /// <summary>
    /// Фотография
    /// </summary>
    public string? Picture { get; set; }
}
