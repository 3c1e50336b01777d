using System.ComponentModel;
using System.Runtime.Serialization;

namespace dralaria.driver.integral.module.utils;

/// <summary>
/// Типы событий системы пожарной автоматики
/// </summary>
public enum IntegralFireAlarmTypeEvent
{
    /// <summary>
    /// Тревога.
    /// </summary>
    [EnumMember(Value = "EVENTALARM")]
    [Description("Event.Alarm")]
    Alarm,
    /// <summary>
    /// Неисправность.
    /// </summary>
    [EnumMember(Value = "EVENTFAULT")]
    [Description("Event.Fault")]
    Fault,
    /// <summary>
    /// Пожар.
    /// </summary>
    [EnumMember(Value = "EVENTFIRE")]
    [Description("Event.Fire")]
    Fire,
}
