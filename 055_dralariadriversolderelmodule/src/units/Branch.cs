/*
 * Models a branch as an IO-typed unit with one state group holding only NORMAL and no alarms. It
 * exposes company data from its settings and the access points found among its children.
 */
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.solderel.module.units;

public class Branch : BaseUnit, IBranch
{
    public Branch(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.IO, settings, createStatesContainer(uid, BindsState, Alarms))
    {
    }

    /// <summary>
    /// Passes -1 as the fallback for the company_id key, which is the same string as
    /// Params.COMPANY_ID.
    /// </summary>
    public int CompanyId => Settings.Get("company_id", -1);

    public string CompanyName => Settings.Get("company_name", string.Empty);

    /// <summary>
    /// BIND STATES HERE
    /// </summary>

    private static string[][] BindsState => new[]
    {
        new[] {"NORMAL"}
    };

    private static string[] Alarms => Array.Empty<string>();

    /// <summary>
    /// Keeps only children implementing IAccessPoint, such as Door, and skips other unit kinds.
    /// </summary>
    public IEnumerable<IAccessPoint> GetAccessPoints =>
        GetChildren().Where(x => x is IAccessPoint).Cast<IAccessPoint>();
}
