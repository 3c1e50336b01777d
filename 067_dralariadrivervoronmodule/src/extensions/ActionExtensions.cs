/*
 * Tells whether an action confirms alarms: true for the five per-alarm confirm ids and for
 * CONFIRM_ALL, false for any other id.
 */
using dralaria.driver.voron.module.consts;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.voron.module.extensions;

internal static class ActionExtensions
{
    internal static bool IsConfirmAlarmAction(this IAction action) =>
        action.Id switch
        {
            Constants.CONFIRM_ALARM_1 => true,
            Constants.CONFIRM_ALARM_2 => true,
            Constants.CONFIRM_ALARM_3 => true,
            Constants.CONFIRM_ALARM_4 => true,
            Constants.CONFIRM_ALARM_5 => true,
            Constants.CONFIRM_ALL => true,
            _ => false
        };
}
