/*
 * Defines the line controller unit. It gives the base unit's state container two groups of state
 * names and three alarm states, and it uses UNKNOWN as its only default state.
 */
using dralaria.primitives.poco.interfaces;
using IxrarenUnitType = dralaria.primitives.consts.UnitType;

namespace dralaria.driver.peridect_plus.units.children;

/// <summary>
///     Контроллер линии Peridect Plus
/// </summary>
public class LineController : module.unit.BaseUnit
{
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS_LINE_CONTROLLER";

    public LineController(string uid, string unitType, string name, ISettings settings) :
        base(
            uid,
            unitType,
            name,
            IxrarenUnitType.Component,
            settings,
            createStatesContainer(uid, BindsState, Alarms)
        )
    {
    }

    /// <summary>
    /// Every alarm name comes from the first group, never from the SLAVE/MASTER group.
    /// </summary>
    static private string[][] BindsState => [["ACTIVE", "LINE_BREAK", "BUS_INACTIVE", "POWER_UP", "ERROR", "UNKNOWN"], ["SLAVE", "MASTER"]];
    static private string[] Alarms => ["LINE_BREAK", "BUS_INACTIVE", "ERROR"];

    /// <inheritdoc/>
    public override string[] GetDefaultStates()
    {
        // Unlike the detector, these defaults do not depend on which states are currently active.
        var defaultStates = new string[] { "UNKNOWN" };
        return defaultStates;
    }

}
