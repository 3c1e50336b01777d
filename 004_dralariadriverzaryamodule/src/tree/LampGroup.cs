/*
 * Sensor unit for a group of lamps. Every input code maps to CONNECTED, so device data never
 * changes its state, and it has no bind groups.
 */
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.zarya.module.tree;

internal class LampGroup(string uid, string name, ISettings settings) : UnitBase(uid, LAMP_GROUP, name, settings,
    dralaria.primitives.consts.UnitType.SENSOR, _binds) {
    public const string LAMP_GROUP = "ZARYA_GROUP";

    internal override int ZaryaType => 4;

    internal override IEnumerable<string> SetupStates(params int[] states) {
        foreach (var x in states) {
            yield return x switch {
                NORMAL_STATE => CONNECTED_UST,
                _ => CONNECTED_UST
            };
        }
    }

    internal const byte NORMAL_STATE = 0;

    /// <summary>
    /// Hides UnitBase.CONNECTED_UST with the same value. SetUnitDefaultState uses this name as a
    /// group's resting state.
    /// </summary>
    internal const string CONNECTED_UST = "CONNECTED";

    internal static string[][] _binds => [];
}
