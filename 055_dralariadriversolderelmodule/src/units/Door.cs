/*
 * Models a door access point with two state groups, door position and lock. Branch data and MAC
 * are read from settings, and the readers beneath it are found by filtering its children.
 */
using dralaria.driver.solderel.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.solderel.module.units;

public class Door : BaseUnit, IAccessPoint, IBranchUnit
{
    public Door(string uid, string unitType, string name, ISettings settings)
        : base(uid, unitType, name, UnitType.ACCESS_POINT, settings, createStatesContainer(uid, BindsState, Alarms))
    {
    }

    public int BranchId => Settings.Get("branch_id", -1);

    public string BranchName => Settings.Get("branch_name", string.Empty);

    public string Mac => Settings.Get("mac", string.Empty);

    /// <summary>
    /// BIND STATES HERE
    /// </summary>
    private static string[][] BindsState => new[]
    {
        new[]
        {
            //Door state - unknown, open, closed, held, forced
            "UNKNOWN",
            "OPEN",
            "CLOSED",
            "HELD",
            "FORCED"
        },
        new[]
        {
            //Lock state - locked, unlocked
            "LOCKED",
            "NORMAL",
            "UNLOCKED"
        }
    };

    /// <summary>
    /// Every alarm comes from the door-position group; no lock state raises one.
    /// </summary>
    private static string[] Alarms => new[]
    {
        //Unknown state
        "UNKNOWN",
        "HELD",
        "FORCED"
    };


    /// <summary>
    /// True whenever GetNode returns a node for the uid; the node's type is not checked to be a
    /// reader.
    /// </summary>
    public bool IsOwnerReader(string uid) => GetNode(uid) != null;

    /// <summary>
    /// Keeps only children implementing IReader, so other child units are skipped.
    /// </summary>
    public IEnumerable<IReader> GetReaders() => GetChildren().Where(x => x is IReader).Cast<IReader>();
}
