/*
 * Internal string keys for executor settings: lock type, unlock time, held and contact states,
 * outputs and their mode, preaccess, antipass, direction, fire alarm reaction and timings.
 */
namespace dralaria.driver.perco.module.consts;
internal static class ExecutorParam
{
    internal const string TYPE_LOCK = "type_lock";
    internal const string TIME_UNLOCK = "time_unlock";
    internal const string HELD_EXECUTOR = "held_executor";
    internal const string STATE_CONTACT = "state_contact";
    internal const string STATE_CLOSED = "state_closed";
    internal const string NORMAL_OUT = "normal_out";
    internal const string OUT_MODE = "out_mode";
    internal const string PREACCESS = "preaccess";
    internal const string ANTIPASS = "antipass";
    internal const string DIRECTION = "direction";
    internal const string FIRE_ALARM_REACT = "fire_alarm_react";
    internal const string COMMISION_TIME = "commision_time";
    /// <summary>
    /// The name has a doubled M but the value is "impulse_time".
    /// </summary>
    internal const string IMPULSE_TIMME = "impulse_time";
}
