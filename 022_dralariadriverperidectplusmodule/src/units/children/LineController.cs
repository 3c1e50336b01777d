/*
 * A loop unit with a connection-status group of seven states and a SLAVE/MASTER role group; it
 * implements no driver-specific interface beyond BaseUnit.
 */
using dralaria.driver.peridect_plus.module.consts;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.units.children;

public class LineController : BaseUnit
{
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS_LINE_CONTROLLER";
    public LineController(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.Loop, settings, createStatesContainer(uid, BindsState, Alarms)) { }

    private static string[][] BindsState => [
        ["ACTIVE", "DISCONNECTED", States.LINE_BREAK,
            States.BUS_INACTIVE, States.POWER_UP, "ERROR", States.UNKNOWN],
        ["SLAVE", "MASTER"]
    ];

    /// <summary>
    /// Four failure states are alarms; POWER_UP and UNKNOWN stay in the group but are not listed.
    /// </summary>
    private static string[] Alarms => [
        "DISCONNECTED", States.LINE_BREAK, States.BUS_INACTIVE, "ERROR"
    ];
}
