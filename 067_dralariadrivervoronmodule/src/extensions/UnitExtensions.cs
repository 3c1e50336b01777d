/*
 * Reads a unit's address and switches entries in its state list, each helper returning whether the
 * list changed. Setting a state updates it as active, with a localized description under its
 * lowercased key and an alarm level. Unsetting updates it as inactive. The connection and alarm
 * helpers chain these with non-short-circuit |, so every step runs.
 */
using dralaria.driver.voron.module.consts;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.voron.module.extensions;

internal static class UnitExtensions
{
    /// <summary>
    /// A unit with no address setting gets -1.
    /// </summary>
    internal static int GetAddress(this IUnit unit) =>
        unit.Settings.Get("address", -1);

    internal static bool SetState(this IUnit unit, IStringLocalizer localizer, string state) =>
        unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], true, getAlarmLevel(state)));

    internal static bool UnsetState(this IUnit unit, IStringLocalizer localizer, string state) =>
        unit.ListCurrentStates.Update(unit.CreateState(state, localizer[state.ToLower()], false));

    /// <summary>
    /// The connection helpers clear UNKNOWN and leave CONNECTED active with DISCONNECTED inactive;
    /// SetDisconnected does the reverse.
    /// </summary>
    internal static bool SetConnected(this IUnit unit, IStringLocalizer localizer) =>
        unit.UnsetState(localizer, Constants.UNKNOWN)
        | unit.UnsetState(localizer, Constants.DISCONNECTED)
        | unit.SetState(localizer, Constants.CONNECTED);

    internal static bool SetDisconnected(this IUnit unit, IStringLocalizer localizer) =>
        unit.UnsetState(localizer, Constants.UNKNOWN)
        | unit.UnsetState(localizer, Constants.CONNECTED)
        | unit.SetState(localizer, Constants.DISCONNECTED);

    /// <summary>
    /// alarmId 1 to 5 unsets only that STATE_n. The default 0, or any other value, hands over to
    /// HandleAlarms on the whole list. UNKNOWN is cleared in every case.
    /// </summary>
    internal static bool HandleAlarm(this IUnit unit, IStringLocalizer localizer, int alarmId = 0)
    {
        var isChanged = unit.UnsetState(localizer, Constants.UNKNOWN);

        isChanged |= alarmId switch
        {
            1 => unit.UnsetState(localizer, Constants.STATE_1),
            2 => unit.UnsetState(localizer, Constants.STATE_2),
            3 => unit.UnsetState(localizer, Constants.STATE_3),
            4 => unit.UnsetState(localizer, Constants.STATE_4),
            5 => unit.UnsetState(localizer, Constants.STATE_5),
            _ => unit.ListCurrentStates.HandleAlarms()
        };

        return isChanged;
    }

    internal static bool ContainsAlarmState(this IUnit unit) =>
        unit.ListCurrentStates.StatesCollection.Any
        (
            state =>
            (
                state.State
                    is Constants.STATE_1
                    or Constants.STATE_2
                    or Constants.STATE_3
                    or Constants.STATE_4
                    or Constants.STATE_5
            ) && state.IsActive
        );

    /// <summary>
    /// DISCONNECTED and STATE_1..STATE_5 get Alarm level when set; every other state, such as ARMED
    /// or CONNECTED, is Normal.
    /// </summary>
    private static AlarmLevel getAlarmLevel(string state) =>
        state
            is Constants.DISCONNECTED
            or Constants.STATE_1
            or Constants.STATE_2
            or Constants.STATE_3
            or Constants.STATE_4
            or Constants.STATE_5
            ? AlarmLevel.Alarm
            : AlarmLevel.Normal;
}
