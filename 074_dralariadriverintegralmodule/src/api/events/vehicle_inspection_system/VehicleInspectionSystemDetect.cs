using dralaria.driver.integral.module.api.events.interfaces;

namespace dralaria.driver.integral.module.api.events.vehicle_inspection_system;

/// <summary>
/// Обнаружен автомобиль
/// </summary>
public class VehicleInspectionSystemDetect: IVehicleInspectionSystemEvent
{
    /// <summary>
    /// Время формирования сообщения серверной частью приложения DriverForIntegral
    /// </summary>
    public DateTime Time { get; set; }
    /// <summary>
    /// Направление въезда автомобиля (ВЪЕЗД/ВЫЕЗД)
    /// </summary>
    public string? DirectionOfMovement { get; set; }
    /// <summary>
    /// Бинарный признак прохождения (True/False).
    /// </summary>
    public string? AdmissionDecision { get; set; }
    /// <summary>
    /// Регистрационный номер автомобиля.
    /// </summary>
    public string? NumberPlate { get; set; }
    /// <summary>
    /// Модель автомобиля.
    /// </summary>
    public string? Model { get; set; }
    /// <summary>
    /// Производитель автомобиля.
    /// </summary>
    public string? Manufacturer { get; set; }   
    /// <summary>
    /// Цвет автомобиля.
    /// </summary>
    public string? Color { get; set; }
    /// <summary>
    /// Место события.
    /// </summary>
    public string? Place { get; set; }
    /// <summary>
    /// Учетная запись администратора.
    /// </summary>
    public string? Account { get; set; }
    /// <summary>
    /// Уникальный идентификатор устройства.
    /// </summary>
    public string? ID { get; set; }
    /// <summary>
    /// Фотография личности (данные в бинарном представлении).
    /// </summary>
    public string? Picture { get; set; }
    /// <summary>
    /// Fixed code "EVENT17" is the same value as the EnumMember on
    /// IntegralEventType.VehicleInspection; change both together or the two no longer line up.
    /// </summary>
    public string EventID => "EVENT17";
    /// <summary>
    /// Constant system name returned for every instance; only the listed properties are settable.
    /// </summary>
    public string SystemName => "Система досмотра автомобилей";

    /// <summary>
    /// Parameterless constructor left explicit so the type can be created empty and its properties
    /// filled one by one.
    /// </summary>
    public VehicleInspectionSystemDetect()
    {
    }
}
