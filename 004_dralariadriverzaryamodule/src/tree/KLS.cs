/*
 * Sub-controller unit that maps a network code to one connection state: 3 gives CONNECTED, 2 gives
 * DISCONNECTED, and 0 or any other code gives UNKNOWN. Its one bind group lists those three
 * states.
 */
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.zarya.module.tree;

internal class KLS(string uid, string name, ISettings settings) : UnitBase(uid, CONTROLLER, name, settings,
    dralaria.primitives.consts.UnitType.SUB_CONTROLLER, _binds) {
    public const string CONTROLLER = "ZARYA_KLS";

    internal override int ZaryaType => 2;

    /// <summary>
    /// RootExtension passes controller.NetStatus here and uses only the first result.
    /// </summary>
    internal override IEnumerable<string> SetupStates(params int[] states) {
        foreach (var x in states) {
            yield return x switch {
                0 => UNKNOWN_UST,
                CONNECTED_STATE => CONNECTED_UST,
                DISCONNECTED_STATE => DISCONNECTED_UST,
                _ => UNKNOWN_UST
            };
        }
    }

    public const string
        AWAIT_CMND = "await_cmnd",
        AWAIT_TIME = "await_time";

    internal static string[][] _binds => [[UNKNOWN_UST, CONNECTED_UST, DISCONNECTED_UST]];
}
