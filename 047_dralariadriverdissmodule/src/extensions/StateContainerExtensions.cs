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
        "AX_DISS_ROOT" => getRootStateContainer(uid),
        "AX_DISS_SITE" => getSiteStateContainer(uid),
        "AX_DISS_BUILDING" => getBuildingStateContainer(uid),
        "AX_DISS_FLOOR" => getFloorStateContainer(uid),
        "AX_DISS_UNIT" => getUnitStateContainer(uid),
        "AX_DISS_SECURED_UNIT" => getSecuredUnitStateContainer(uid),
        "AX_DISS_ALARM_POINT" => getAlarmPointStateContainer(uid),
        _ => getDefaultStateContainer(uid)
    };

    /// <summary>
    /// Unrecognised types fall back to this basic UNKNOWN/ADDED group, so every unit gets a
    /// container.
    /// </summary>
    private static StatesContainer getDefaultStateContainer(string uid)
    {
        return new StatesContainer(uid, [["UNKNOWN", "ADDED"]], []);
    }

    private static StatesContainer getRootStateContainer(string uid)
    {
        // Each inner list is one group of states; the second list holds the states listed for
        // raising, here DISCONNECTED for the root.
        return new StatesContainer(uid, [["UNKNOWN", "CONNECTED", "DISCONNECTED"]], ["DISCONNECTED"]);
    }

    private static StatesContainer getSiteStateContainer(string uid)
    {
        return new StatesContainer(uid, [["UNKNOWN", "ADDED"]], []);
    }

    private static StatesContainer getBuildingStateContainer(string uid)
    {
        return new StatesContainer(uid, [["UNKNOWN", "ADDED"]], []);
    }

    private static StatesContainer getFloorStateContainer(string uid)
    {
        return new StatesContainer(uid, [["UNKNOWN", "ADDED"]], []);
    }

    private static StatesContainer getUnitStateContainer(string uid)
    {
        return new StatesContainer(uid, [["UNKNOWN", "ADDED"]], []);
    }

    private static StatesContainer getSecuredUnitStateContainer(string uid)
    {
        // Secured units carry three groups of states: presence, lock mode and door position,
        // matching the two states produced per door by ConvertDoorStates.
        return new StatesContainer(uid,
        [
            ["UNKNOWN", "ADDED"],
            ["SECURE", "LOCK", "UNLOCK"],
            ["OPENED", "CLOSED"]
        ], []);
    }

    private static StatesContainer getAlarmPointStateContainer(string uid)
    {
        // Alarm points list ALERT among the states for raising; the other group values match those
        // produced by ConvertAlarmStates.
        return new StatesContainer(uid,
        [
            ["UNKNOWN", "ADDED"],
            ["NORMAL", "ALERT", "OFFLINE", "UNDEFINED"]
        ], ["ALERT"]);
    }
}
