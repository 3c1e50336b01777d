/*
 * Actions on an input, numbered 0 to 2, each with an upper-case DescriptionAttribute label.
 */
using System.ComponentModel;

namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum InputActions
{
    [Description("TURN_ON")] TurnOn,
    [Description("TURN_OFF")] TurnOff,
    [Description("CLEAR_ALARM")] ClearAlarm
}
