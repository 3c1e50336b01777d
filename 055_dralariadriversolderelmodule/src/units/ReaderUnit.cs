/*
 * A reader unit with two states, CONNECTED and DISCONNECTED; DISCONNECTED is its alarm and its
 * default, so a new reader counts as disconnected. Its controller id, direction and MAC address
 * are read from settings.
 */
using System.Diagnostics.CodeAnalysis;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.solderel.module.units;

public class ReaderUnit : BaseUnit, IReader
{
    internal const string INTERNAL_TYPE = "DRALARIA_SOLDEREL_READER";
    internal const string CONTROLLER_ID = "controller_id";
    internal const string DIRECTION = "direction";
    internal const string MAC = "mac";

    /// <summary>
    /// Falls back to -1 when "controller_id" is not set, and Direction falls back to 0.
    /// </summary>
    public int ControllerId => Settings.Get(CONTROLLER_ID, -1);
    public byte Direction => Settings.Get(DIRECTION, (byte)0);

    /// <summary>
    /// Empty when "mac" is missing.
    /// </summary>
    public string Mac  => Settings.Get(MAC, string.Empty);

    public ReaderUnit(string uid, string unitType, string name, [DisallowNull] ISettings settings) : base(uid, unitType, name, UnitType.Reader, settings, createStatesContainer(uid, BindsState, Alarms))
    {
    }
    
    /// <summary>
    /// Unlike the IO units, a reader has no UNKNOWN state.
    /// </summary>
    private static string[][] BindsState => [["CONNECTED", "DISCONNECTED"]];
    private static string[] Alarms => ["DISCONNECTED"];
    public override string GetDefaultState() => "DISCONNECTED";
}
