using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Типы событий системы радиационного контроля
/// </summary>
public enum IntegralRadiationMonitoringTypeEvent
{
    /// <summary>
    /// Обнаружение.
    /// </summary>
    [EnumMember(Value = "EVENTDETECT")]
    [Description("Event.Detect")]
    Detect,
    
}
