/*
 * Like Input, but with an extra NORMAL/UNKNOWN/DISCONNECTED group, and it passes UnitType.Input
 * where Input passes UnitType.INPUT.
 */
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.units.children;

public class LipInput : BaseUnit,
    ILipInput
{
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS_LIP_INPUT";

    public LipInput(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.Input, settings, createStatesContainer(uid, BindsState, Alarms)) { }

    private static string[][] BindsState => [
        [States.NORMAL, States.UNKNOWN, States.SABOTAGE],
        [States.NORMAL, States.UNKNOWN, States.ALARM],
        [States.NORMAL, States.UNKNOWN, "DISCONNECTED"],
        [States.ARM, States.DISARM]
    ];

    /// <summary>
    /// DISCONNECTED joins SABOTAGE and ALARM as an alarm; UNKNOWN is not listed. The literal must
    /// stay identical to the one in the group above and in the alarm-level lookup in
    /// StateExtension.
    /// </summary>
    private static string[] Alarms => [States.SABOTAGE, States.ALARM, "DISCONNECTED"];
}
