using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Типы событий системы контроля доступа
/// </summary>
public enum IntegralAccessControlTypeEvent
{
    /// <summary>
    /// Тревога.
    /// </summary>
    [EnumMember(Value = "EVENTACCIDENT")]
    [Description("Event.Accident")]
    Accident,
    /// <summary>
    /// Неисправность.
    /// </summary>
    [EnumMember(Value = "EVENTFAULT")]
    [Description("Event.Fault")]
    Fault,
}
