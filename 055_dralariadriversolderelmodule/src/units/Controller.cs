/*
 * Models a controller unit whose single state group switches between CONNECTED and DISCONNECTED.
 * DISCONNECTED is also listed as an alarm, and company id and MAC are read from settings under the
 * Params keys.
 */
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using static dralaria.driver.solderel.module.consts.Params;

namespace dralaria.driver.solderel.module.units;

public class Controller : BaseUnit, IController
{
    public Controller(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.CONTROLLER, settings, createStatesContainer(uid, BindsState, Alarms))
    {
    }

    /// <summary>
    /// Passes -1 as the fallback when no company id is set.
    /// </summary>
    public int CompanyId => Settings.Get<int>(COMPANY_ID, -1);

    public string Mac => Settings.Get(MAC, string.Empty);

    /// <summary>
    /// BIND STATES HERE
    /// </summary> 
    
    private static string[][] BindsState => new[]
    {
        new[]
        {
            //Connected
            "CONNECTED",
            //Disconnected
            "DISCONNECTED"
        }
    };

    /// <summary>
    /// Only DISCONNECTED is an alarm; CONNECTED is the normal state.
    /// </summary>
    private static string[] Alarms => new[]
    {
        //Disconnected
        "DISCONNECTED"
    };
}
