/*
 * An IO unit with one group of four states, UNKNOWN, NORMAL, ACTIVATED and DISABLED; UNKNOWN is
 * both its single alarm and its default state. Its MAC address comes from the "mac" setting.
 */
using System.Diagnostics.CodeAnalysis;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.solderel.module.units;

public class InputUnit : BaseUnit, IIO
{
    internal const string INTERNAL_TYPE = "DRALARIA_SOLDEREL_INPUT";
    internal const string MAC = "mac";

    /// <summary>
    /// Empty when the "mac" setting is absent.
    /// </summary>
    public string Mac  => Settings.Get(MAC, string.Empty);

    /// <summary>
    /// The static state lists are read while calling the base constructor, before the instance
    /// exists.
    /// </summary>
    public InputUnit(string uid, string unitType, string name, [DisallowNull] ISettings settings) : base(uid, unitType, name, UnitType.IO, settings, createStatesContainer(uid, BindsState, Alarms))
    {
    }
    
    private static string[][] BindsState => [["UNKNOWN", "NORMAL", "ACTIVATED", "DISABLED"]];
    private static string[] Alarms => ["UNKNOWN"];
    public override string GetDefaultState() => "UNKNOWN";
}
