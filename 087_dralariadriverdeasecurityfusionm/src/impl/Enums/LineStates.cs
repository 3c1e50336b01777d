/*
 * Line states whose first six members, Invalid through Fail (0 to 5), take the same numbers as
 * TDeaMapZoneState; each member carries a DescriptionAttribute label.
 */
using System.ComponentModel;

namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum LineStates
{
    [Description("INVALID")] Invalid,
    [Description("NORMAL")] Normal,
    [Description("PREALARM")] Prealarm,
    [Description("ALARM")] Alarm,
    [Description("TAMPER")] Tamper,
    [Description("FAIL")] Fail,
    /// <summary>
    /// The value 6 is left unused; from here the values count up, so Startup is 17.
    /// </summary>
    [Description("SPORADIC_CUT")] SporadicCut = 7,
    [Description("CONTINUOUS_IMPACT")] ContinuousImpact,
    [Description("CUT_ALARM")] CutAlarm,
    [Description("CLIMBING_ALARM")] ClimbingAlarm,
    [Description("BREAKING_THROUGH_ALARM")] BreakingThroughAlarm,
    [Description("MEMS_ALARM")] MemsAlarm,
    [Description("TAMPER_MEMS")] TamperMems,
    [Description("DISABLED")] Disabled,
    [Description("LINK_LOST")] LinkLost,
    [Description("UNKNOWN")] Unknown,
    [Description("STARTUP")] Startup,
    /// <summary>
    /// Values jump to 90 here; ModeActivate is set to 91 explicitly, and the last two follow as 92
    /// and 93.
    /// </summary>
    [Description("EVOLUTIVE_ZONE_DISARMED")] EvolutiveZoneDisarmed = 90,
    [Description("MODE_ACTIVATE")] ModeActivate = 91,
    [Description("MODE_DEACTIVATE")] ModeDeactivate,
    [Description("MODE_STANDBY")] ModeStandby
}
