/*
 * Input states numbered 0 to 6 by declaration order; reordering them shifts the numbers, while
 * each Description label stays with its member.
 */
using System.ComponentModel;

namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum InputStates
{
    [Description("NORMAL")] Normal,
    [Description("ON")] On,
    [Description("OFF")] Off,
    [Description("ALARM")] Alarm,
    [Description("FAILURE")] Failure,
    [Description("LINK_LOST")] LinkLost,
    [Description("STARTUP")] Startup
}
