/*
 * Builds the state set for a heart unit from its internal type. Root and controller both get
 * UNKNOWN, CONNECTED and DISCONNECTED, with DISCONNECTED passed as the second collection.
 */
using dralaria.lib.driver.states;

namespace dralaria.driver.heart.module.extensions;

internal static class StateContainerExtensions
{
    internal static StatesContainer GetStateContainer(this string uid, string internalType)
    {
        if (internalType == "AX_HEART_ROOT") return getRootStateContainer(uid);

        if (internalType == "AX_HEART_CONTROLLER") return getControllerStateContainer(uid);

        // Any other internal type gets no container, so callers must handle null.
        return null;
    }

    private static StatesContainer getRootStateContainer(string uid)
    {
        var states = new[] { "UNKNOWN", "CONNECTED", "DISCONNECTED" };

        return new StatesContainer(uid, [states], ["DISCONNECTED"]);
    }

    private static StatesContainer getControllerStateContainer(string uid)
    {
        var states = new[]
                     {
                         "UNKNOWN", "CONNECTED", "DISCONNECTED"
                     };

        return new StatesContainer(uid, [states], ["DISCONNECTED"]);
    }
}
