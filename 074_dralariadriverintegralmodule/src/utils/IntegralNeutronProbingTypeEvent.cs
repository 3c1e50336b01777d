using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Типы событий системы нейтронного каротажа
/// </summary>
public enum IntegralNeutronProbingTypeEvent
{
    /// <summary>
    /// Обнаружение.
    /// </summary>
    [EnumMember(Value = "EVENTDETECT")]
    [Description("Event.Detect")]
    Detect,
    
}
