using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Типы событий системы автомобильного контроля
/// </summary>
public enum IntegralVehicleInspectionSystemTypeEvent
{
    /// <summary>
    /// Обнаружение.
    /// </summary>
    [EnumMember(Value = "EVENTDETECT")]
    [Description("Event.Detect")] 
    Detect,

}
