/*
 * Line unit that maps a status code to one connection state: 3 gives CONNECTED, 2 gives
 * DISCONNECTED, and anything else gives UNKNOWN. RootExtension resets every direct child of the
 * root as a line.
 */
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.zarya.module.tree;

internal class ZaryaLine(string uid, string name, ISettings settings) : UnitBase(uid, ZARYA_LINE, name, settings,
    dralaria.primitives.consts.UnitType.LINE, _binds) {
    public const string TYPE = "zarya_line_type";

    public const string ZARYA_LINE = "ZARYA_LINE";

    internal override int ZaryaType => 2;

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

    internal static string[][] _binds => [[UNKNOWN_UST, CONNECTED_UST, DISCONNECTED_UST]];
}
