/*
 * Detector unit for one lamp whose SetupStates takes a light-mode code and a network code together
 * and returns one state string for each code.
 */
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.zarya.module.tree;

internal class Lamp(string uid, string name, ISettings settings) : UnitBase(uid, LAMP, name, settings,
    dralaria.primitives.consts.UnitType.DETECTOR, _binds) {
    public const string LAMP = "ZARYA_LAMP";

    public const string CONFIGURATION_WRONG = "CONFIGURATION_WRONG";

    public const string
        LAMP_OFF_UST = "OFF",
        LAMP_REGULAR_UST = "REGULAR_MODE",
        LAMP_ALARMED_UST = "ALARM_MODE";

    public const int
        LAMP_OFF = 10,
        LAMP_REGULAR = 11,
        LAMP_ALARMED = 12;

    internal override int ZaryaType => 3;

    /// <summary>
    /// Each code maps on its own. For example, (11, 2) yields REGULAR_MODE and then DISCONNECTED,
    /// while 0 or an unlisted code yields UNKNOWN.
    /// </summary>
    internal override IEnumerable<string> SetupStates(params int[] states) {
        foreach (var x in states) {
            yield return x switch {
                0 => UNKNOWN_UST,
                CONNECTED_STATE => CONNECTED_UST,
                DISCONNECTED_STATE => DISCONNECTED_UST,
                LAMP_OFF => LAMP_OFF_UST,
                LAMP_REGULAR => LAMP_REGULAR_UST,
                LAMP_ALARMED => LAMP_ALARMED_UST,
                _ => UNKNOWN_UST
            };
        }
    }

    /// <summary>
    /// The first bind group holds the connection states plus CONFIGURATION_WRONG, and the second
    /// holds the three light modes, so a lamp carries one state from each group.
    /// </summary>
    internal static string[][] _binds => [
        [
            UNKNOWN_UST, CONNECTED_UST, DISCONNECTED_UST, CONFIGURATION_WRONG
        ],
        [
            LAMP_OFF_UST, LAMP_REGULAR_UST, LAMP_ALARMED_UST
        ]
    ];
}
