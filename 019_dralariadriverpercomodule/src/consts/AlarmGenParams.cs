/*
 * Internal string keys for alarm generator parameters: access refusal reasons such as stop list,
 * expiry and time, place or commision violations, plus alarm closing and control, tamper and held
 * door.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.consts;
internal static class AlarmGenParams
{
    internal const string NOT_IN_LIST = "not_in_list";
    internal const string BLOCKED = "blocked";
    /// <summary>
    /// The value drops the "in" of the name: the key is "stop_list".
    /// </summary>
    internal const string IN_STOP_LIST = "stop_list";
    internal const string EXPIRED = "expired";
    internal const string TIME_VIOLATION = "time_violation";
    internal const string PLACE_VIOLATION = "place_violation";
    internal const string ACCESS_VIOLATION = "access_violation";
    internal const string COMMISION_VIOLATION = "commision_violation";
    internal const string ALARM_CLOSED = "alarm_closed";
    internal const string ALARM_CONTROL = "alarm_control";
    internal const string TAMPER_ON = "tamper_on";
    internal const string HELD_DOOR = "held_door";
}
