/*
 * An output unit whose only state group is UNKNOWN/ON/OFF.
 */
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.peridect_plus.module.units.children;

public class Output : BaseUnit,
    IOutput
{
    internal const string INTERNAL_TYPE = "DRALARIA_PERIDECT_PLUS_OUTPUT";
    public Output(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.OUTPUT, settings, createStatesContainer(uid, BindsState, Alarms)) { }

    private static string[][] BindsState => [[States.UNKNOWN, "ON", "OFF"]];

    /// <summary>
    /// Empty, so none of the output's states is passed to the container as an alarm.
    /// </summary>
    private static string[] Alarms => [];
}
