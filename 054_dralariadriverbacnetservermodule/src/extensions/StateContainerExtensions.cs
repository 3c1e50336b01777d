/*
 * Builds a unit's state container from its uid and internal type. System and device units get one
 * group UNKNOWN/CONNECTED/DISCONNECTED with DISCONNECTED in the second list. Binary inputs get
 * UNKNOWN/ONLINE/OFFLINE with an empty second list. Any other type gets two empty lists.
 */
using dralaria.lib.driver.states;

namespace dralaria.driver.bacnet_server.module.extensions
{
    internal static class StateContainerExtensions
    {
        internal static StatesContainer GetStateContainer(this string uid, string internalType)
        {
            // Matching is exact string comparison, so a type that is not listed falls to the
            // default arm and does not throw.
            return internalType switch
            {
                "AX_BACNET_SERVER_SYSTEM" => getRootStateContainer(uid),
                "AX_BACNET_SRV_DEVICE" => getDeviceStateContainer(uid),
                "AX_BACNET_BINARY_INPUT" => getBinaryInputStateContainer(uid),
                _ => new StatesContainer(uid, [], [])
            };
        }

        private static StatesContainer getRootStateContainer(string uid)
        {
            // The root and device builders produce identical containers.
            return new StatesContainer(
                uid,
                [ ["UNKNOWN","CONNECTED","DISCONNECTED"] ],
                ["DISCONNECTED"]
            );
        }

        private static StatesContainer getDeviceStateContainer(string uid)
        {
            return new StatesContainer(
                uid,
                [ ["UNKNOWN","CONNECTED","DISCONNECTED"] ],
                ["DISCONNECTED"]
            );
        }

        private static StatesContainer getBinaryInputStateContainer(string uid)
        {
            return new StatesContainer(
                uid,
                [ ["UNKNOWN", "ONLINE", "OFFLINE"] ],
                []
            );
        }
    }
}
