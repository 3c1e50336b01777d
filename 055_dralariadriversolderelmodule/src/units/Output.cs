/*
 * Models an output point as an IO unit whose states and alarms match Input exactly: UNKNOWN,
 * NORMAL, ACTIVATED, DISABLED, with UNKNOWN as the only alarm.
 */
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.solderel.module.units;

public class Output : BaseUnit, IIO
{
    public Output(string uid, string unitType, string name, ISettings settings)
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
            //Output states - unknown, normal, activated, disabled
            "UNKNOWN",
            "NORMAL",
            "ACTIVATED",
            "DISABLED",

        }
    };

    private static string[] Alarms => new[]
    {
        //Unknown state
        "UNKNOWN"
    };
}
