/*
 * Flattens DISS door and alarm status responses into InternalState values keyed by door name or
 * alarm unit name. Both methods are iterators, so a null status list yields an empty sequence
 * instead of throwing. Each door yields two states and each alarm unit yields one.
 */
using dralaria.driver.diss.module.consts;
using dralaria.driver.diss.module.models.repsonses;

namespace dralaria.driver.diss.module.extensions;

/// <summary>
///     Extension methods for converting DISS state responses to internal states.
/// </summary>
internal static class StateConverterExtensions
{
    internal static IEnumerable<dralaria.driver.diss.module.models.InternalState> ConvertDoorStates(this DoorStateResponse doorResponse)
    {
        // A missing status list ends the sequence at once, and the caller sees no states.
        if (doorResponse.Status == null)
        {
            yield break;
        }

        // Each door yields two states in a fixed order: open/closed first, then mode. For example,
        // a closed door in lock mode gives CLOSED, then LOCK.
        foreach (var doorStatus in doorResponse.Status)
        {
            // Door open state (OPENED/CLOSED)
            yield return new dralaria.driver.diss.module.models.InternalState(
                doorStatus.DoorClosed ? DriverStates.CLOSED : DriverStates.OPENED,
                doorStatus.DoorName);

            // Door mode (SECURE/LOCK/UNLOCK)
            var mode = doorStatus.DoorMode switch
            {
                DriverActions.SECURE_MODE => DriverStates.SECURE,
                DriverActions.LOCK_MODE => DriverStates.LOCK,
                DriverActions.UNLOCK_MODE => DriverStates.UNLOCK,
                _ => DriverStates.UNKNOWN
            };

            // A mode string that matches none of the three action constants is reported as
            // UNKNOWN.
            yield return new dralaria.driver.diss.module.models.InternalState(mode, doorStatus.DoorName);
        }
    }

    internal static IEnumerable<dralaria.driver.diss.module.models.InternalState> ConvertAlarmStates(this AlarmStateResponse alarmResponse)
    {
        if (alarmResponse.AlarmListStatus == null)
        {
            yield break;
        }

        foreach (var alarmStatus in alarmResponse.AlarmListStatus)
        {
            // Numeric codes map 0 to NORMAL, 1 to ALERT, 2 to OFFLINE and 3 to UNDEFINED. For
            // example, status 1 gives ALERT; any other number, negatives included, gives UNKNOWN.
            var state = alarmStatus.Status switch
            {
                0 => DriverStates.NORMAL,
                1 => DriverStates.ALERT,
                2 => DriverStates.OFFLINE,
                3 => DriverStates.UNDEFINED,
                _ => DriverStates.UNKNOWN
            };

            yield return new dralaria.driver.diss.module.models.InternalState(state, alarmStatus.AlarmUnit);
        }
    }
}
