/*
 * Defines the detector unit. It hands its state groups and alarm states to the base unit's state
 * container, and it works out its default states from whether an alarm is currently active.
 */
using dralaria.driver.peridect_plus.module.utils;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using IxrarenUnitType = dralaria.primitives.consts.UnitType;

namespace dralaria.driver.peridect_plus.units.children;

/// <summary>
///     Детектор Peridect Plus
/// </summary>
public class Detector : module.unit.BaseUnit
{
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS_DETECTOR";

    public Detector(string uid, string unitType, string name, ISettings settings) :
        base(
            uid,
            unitType,
            name,
            IxrarenUnitType.Detector,
            settings,
            createStatesContainer(uid, BindsState, Alarms)
        )
    {
    }

    /// <summary>
    /// Two groups of state names; the alarm list takes one name from each group.
    /// </summary>
    static private string[][] BindsState => [["NORM", "ALARM"], ["ACTIVE", "NOT_VALID", "DETECTION_BUS_ERROR"]];
    static private string[] Alarms => ["ALARM", "DETECTION_BUS_ERROR"];

    /// <inheritdoc/>
    public override string[] GetDefaultStates()
    {
        // An active ALARM is kept in the defaults, giving {"ALARM","NOT_VALID"}; otherwise the
        // result is {"NORM","NOT_VALID"}.
        var alarmActive = this.IsActiveStates(new[] { "ALARM" });
        var defaultStates = new string[] { alarmActive ? "ALARM" : "NORM", "NOT_VALID" };
        return defaultStates;
    }

}
