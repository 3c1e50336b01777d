/*
 * Builds a StatesContainer for a unit uid based on its internal type string. Each container gets a
 * list of state groups and a second list, which is empty for most types, holds DISCONNECTED for
 * the root and ALERT for alarm points. Any type string without a match gets the default container,
 * which has the same single UNKNOWN/ADDED group as sites, buildings, floors and plain units. The
 * secured-unit and alarm-point groups hold the states that the door and alarm converters emit.
 */
using dralaria.driver.diss.module.consts;
using dralaria.lib.driver.states;

namespace dralaria.driver.diss.module.extensions;

/// <summary>
///     Extension methods for creating state containers for DISS units.
/// </summary>
internal static class StateContainerExtensions
{
    /// <summary>
    ///     Creates state container for a specific unit type.
    /// </summary>
    internal static StatesContainer GetStateContainer(this string uid, string internalType) => internalType switch
    {
        DriverTypes.ROOT => getRootStateContainer(uid),
        DriverTypes.SITE => getSiteStateContainer(uid),
        DriverTypes.BUILDING => getBuildingStateContainer(uid),
        DriverTypes.FLOOR => getFloorStateContainer(uid),
        DriverTypes.UNIT => getUnitStateContainer(uid),
        DriverTypes.SECURED_UNIT => getSecuredUnitStateContainer(uid),
        DriverTypes.ALARM_POINT => getAlarmPointStateContainer(uid),
        _ => getDefaultStateContainer(uid)
    };

    private static StatesContainer getDefaultStateContainer(string uid)
    {
        // This fallback is used for every unmatched type string, including null.
        return new StatesContainer(uid, [[DriverStates.UNKNOWN, DriverStates.ADDED]], []);
    }

    private static StatesContainer getRootStateContainer(string uid)
    {
        // The root has a single group of connection states instead of the UNKNOWN/ADDED group used
        // by the other types.
        return new StatesContainer(uid, [[DriverStates.UNKNOWN, DriverStates.CONNECTED, DriverStates.DISCONNECTED]], [DriverStates.DISCONNECTED]);
    }

    private static StatesContainer getSiteStateContainer(string uid)
    {
        return new StatesContainer(uid, [[DriverStates.UNKNOWN, DriverStates.ADDED]], []);
    }

    private static StatesContainer getBuildingStateContainer(string uid)
    {
        return new StatesContainer(uid, [[DriverStates.UNKNOWN, DriverStates.ADDED]], []);
    }

    private static StatesContainer getFloorStateContainer(string uid)
    {
        return new StatesContainer(uid, [[DriverStates.UNKNOWN, DriverStates.ADDED]], []);
    }

    private static StatesContainer getUnitStateContainer(string uid)
    {
        return new StatesContainer(uid, [[DriverStates.UNKNOWN, DriverStates.ADDED]], []);
    }

    private static StatesContainer getSecuredUnitStateContainer(string uid)
    {
        // The three groups are the added state, the door mode and the open/closed state, matching
        // the two states ConvertDoorStates emits for each door.
        return new StatesContainer(uid,
        [
            [DriverStates.UNKNOWN, DriverStates.ADDED],
            [DriverStates.SECURE, DriverStates.LOCK, DriverStates.UNLOCK],
            [DriverStates.OPENED, DriverStates.CLOSED]
        ], []);
    }

    private static StatesContainer getAlarmPointStateContainer(string uid)
    {
        // The second group covers alarm status codes 0 to 3; an out-of-range code becomes UNKNOWN
        // in ConvertAlarmStates, and UNKNOWN sits in the first group here.
        return new StatesContainer(uid,
        [
            [DriverStates.UNKNOWN, DriverStates.ADDED],
            [DriverStates.NORMAL, DriverStates.ALERT, DriverStates.OFFLINE, DriverStates.UNDEFINED]
        ], [DriverStates.ALERT]);
    }
}
