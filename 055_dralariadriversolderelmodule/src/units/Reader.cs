/*
 * Models a card reader unit with one CONNECTED/DISCONNECTED state group, where DISCONNECTED is an
 * alarm. Its controller id, direction and MAC are read from settings under the ReaderParams and
 * Params keys.
 */
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using static dralaria.driver.solderel.module.consts.Params;
using static dralaria.driver.solderel.module.consts.ReaderParams;

namespace dralaria.driver.solderel.module.units;

public class Reader : BaseUnit, IReader
{
    public Reader(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.READER, settings, createStatesContainer(uid, BindsState, Alarms))
    {
    }

    /// <summary>
    /// Called without a fallback argument, unlike the id properties of the other units.
    /// </summary>
    public int ControllerId => Settings.Get<int>(CONTROLLER_ID);

    /// <summary>
    /// Read as a byte from the direction setting.
    /// </summary>
    public byte Direction => Settings.Get<byte>(DIRECTION);

    public string Mac => Settings.Get(MAC, string.Empty);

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

    private static string[] Alarms => new[]
    {
        //Disconnected
        "DISCONNECTED",
    };
}
