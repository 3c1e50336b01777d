using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Типы событий системы досмотра на выявление металлических предметов
/// </summary>
public enum IntegralMetalDetectorTypeEvent
{
    /// <summary>
    /// Обнаружение.
    /// </summary>
    [EnumMember(Value = "EVENTDETECT")]
    [Description("Event.Detect")]
    Detect,
    
}
