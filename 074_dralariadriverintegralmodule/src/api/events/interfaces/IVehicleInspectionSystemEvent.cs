namespace dralaria.driver.integral.module.api.events.interfaces;

/// <summary>
/// Событие системы автомобильного контроля
/// </summary>
public interface IVehicleInspectionSystemEvent : IIntegralEvent, IIntegralPlace, IIntegralAccount, IIntegralID, IIntegralPicture
{
    /// <summary>
    /// Направление передвижения
    /// </summary>
    public string? DirectionOfMovement { get; set; }
    /// <summary>
    /// Решение о доступе
    /// </summary>
    public string? AdmissionDecision { get; set; }
    /// <summary>
    /// Номер лицензии
    /// </summary>
    public string? NumberPlate { get; set; }
    /// <summary>
    /// Модель
    /// </summary>
    public string? Model { get; set; }
    /// <summary>
    /// Производитель
    /// </summary>
    public string? Manufacturer { get; set; }
    /// <summary>
    /// Цвет
    /// </summary>
    public string? Color { get; set; }
}
