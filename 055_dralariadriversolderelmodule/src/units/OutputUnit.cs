/*
 * An output-side IO unit that mirrors the input unit: the same four-state group, UNKNOWN as its
 * only alarm and default. The "mac" setting supplies its MAC address.
 */
using System.Diagnostics.CodeAnalysis;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.solderel.module.units;

public class OutputUnit : BaseUnit, IIO
{
    internal const string INTERNAL_TYPE = "DRALARIA_SOLDEREL_OUTPUT";
    internal const string MAC = "mac";
    
    /// <summary>
    /// Yields an empty string if no "mac" value is set.
    /// </summary>
    public string Mac  => Settings.Get(MAC, string.Empty);

    /// <summary>
    /// Built from static members, since instance data is not yet available during the base call.
    /// </summary>
    public OutputUnit(string uid, string unitType, string name, [DisallowNull] ISettings settings) : base(uid, unitType, name, UnitType.IO, settings, createStatesContainer(uid, BindsState, Alarms))
    {
    }
    
    private static string[][] BindsState => [["UNKNOWN", "NORMAL", "ACTIVATED", "DISABLED"]];
    private static string[] Alarms => ["UNKNOWN"];
    public override string GetDefaultState() => "UNKNOWN";
}
