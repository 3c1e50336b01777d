using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Типы событий системы интроскопии
/// </summary>
public enum IntegralIntroscopyTypeEvent
{
    /// <summary>
    /// Превышение порога.
    /// </summary>
    [EnumMember(Value = "EVENTLIMITEXCEEDED")]
    [Description("Event.LimitExceeded")]
    LimitExceeded,
    
}
