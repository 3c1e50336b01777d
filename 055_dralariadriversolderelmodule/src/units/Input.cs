/*
 * Models an input point as an IO unit with one state group of UNKNOWN, NORMAL, ACTIVATED and
 * DISABLED, raising an alarm only on UNKNOWN.
 */
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.solderel.module.units;

public class Input : BaseUnit, IIO
{
    public Input(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.IO, settings, createStatesContainer(uid, BindsState, Alarms))
    {
    }

    /// <summary>
    /// Falls back to an empty string; the key literal matches Params.MAC.
    /// </summary>
    public string Mac => Settings.Get("mac", string.Empty);

    /// <summary>
    /// BIND STATES HERE
    /// </summary>
    private static string[][] BindsState => new[]
    {
        new[]
        {
            //Input states - unknown, normal, activated, disabled 
            "UNKNOWN",
            "NORMAL",
            "ACTIVATED",
            "DISABLED"
        }
    };

    /// <summary>
    /// DISABLED is a state but not an alarm.
    /// </summary>
    private static string[] Alarms => new[]
    {
        //Unknown state
        "UNKNOWN"
    };
}
