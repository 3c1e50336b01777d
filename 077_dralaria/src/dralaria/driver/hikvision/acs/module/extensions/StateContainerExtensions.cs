/*
 * Builds the state layout for a device-tree node from its internal type. Each container takes the
 * node uid and groups of state names, and some types also take a further list that repeats names
 * from those groups. Root, door, input and reader nodes get their own layouts, and case and output
 * nodes share one three-name group. Collection nodes get a single OBTAINED state, and any other
 * type gets neither list.
 */
using dralaria.lib.driver.states;

namespace dralaria.driver.hikvision.acs.module.extensions
{
    internal static class StateContainerExtensions
    {
        internal static StatesContainer GetStatesContainer(string uid, string internalType)
        {
            // Matches exact, case-sensitive type strings; an unrecognised or null type falls to
            // the default arm instead of throwing.
            return internalType switch
            {
                "AX_HIKVISION_ACS_ROOT" => GetRootStateContainer(uid),
                "AX_HIKVISION_ACS_CASE" => GetCaseStatesContainer(uid),
                "AX_HIKVISION_ACS_DOOR" => GetDoorStatesContainer(uid),
                "AX_HIKVISION_ACS_INPUT" => GetInputStatesContainer(uid),
                "AX_HIKVISION_ACS_OUTPUT" => GetOutputStatesContainer(uid),
                "AX_HIKVISION_ACS_READER" => GetReaderStatesContainer(uid),
                "AX_HIKVISION_ACS_CASES" or "AX_HIKVISION_ACS_INPUTS" or "AX_HIKVISION_ACS_OUTPUTS" => new(uid, [["OBTAINED"]], default),
                _ => new(uid, default, default)
            };
        }

        internal static StatesContainer GetCaseStatesContainer(string uid) => new(
            uid, [["UNKNOWN", "OFF", "ON"]]);

        internal static StatesContainer GetRootStateContainer(string uid) => new(
            uid,
            [["UNKNOWN", "LINK_OK", "LINK_LOST"], ["ALT_POWER", "BAT_POWER"], ["LOW_BATTERY"]],
            ["LOW_BATTERY"]);

        /// <summary>
        /// Door status names form the first group, and lock and magnet faults each form their own
        /// group; all six fault names are listed again in the third argument.
        /// </summary>
        internal static StatesContainer GetDoorStatesContainer(string uid) => new(
            uid,
            [["UNKNOWN", "DOOR_OFFLINE", "DOOR_NORMAL", "DOOR_P_CLOSED", "DOOR_P_OPEN", "DOOR_P_SLEEP"], ["LOCK_EXCEPT", "LOCK_BREAK", "LOCK_SHORT"], ["MAGNET_EXCEPT", "MAGNET_BREAK", "MAGNET_SHORT"]], ["LOCK_EXCEPT", "LOCK_BREAK", "LOCK_SHORT", "MAGNET_EXCEPT", "MAGNET_BREAK", "MAGNET_SHORT"]);

        internal static StatesContainer GetInputStatesContainer(string uid) => new(
            uid, [["UNKNOWN", "INPUT_ARMED", "INPUT_DISARMED"], ["INPUT_ALARM"]], ["INPUT_ALARM"]);

        internal static StatesContainer GetOutputStatesContainer(string uid) => new(
            uid, [["UNKNOWN", "OFF", "ON"]]);

        internal static StatesContainer GetReaderStatesContainer(string uid) => new(
            uid, [["UNKNOWN", "READER_OFFLINE", "READER_MODE_CARD", "READER_MODE_OTHER"], ["READER_TAMPER"]], ["READER_TAMPER"]);
    }
}
