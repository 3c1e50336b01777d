/*
 * An input unit with three state groups: sabotage, alarm and ARM/DISARM.
 */
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.units.children;

public class Input : BaseUnit,
    IInput
{
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS_INPUT";

    public Input(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.INPUT, settings, createStatesContainer(uid, BindsState, Alarms)) { }

    private static string[][] BindsState => [
        [States.NORMAL, States.UNKNOWN, States.SABOTAGE],
        [States.NORMAL, States.UNKNOWN, States.ALARM],
        [States.ARM, States.DISARM]
    ];

    /// <summary>
    /// Only SABOTAGE and ALARM are alarms. UNKNOWN appears in two groups but is not in this list,
    /// unlike the detector-style units.
    /// </summary>
    private static string[] Alarms => [States.SABOTAGE, States.ALARM];
}
