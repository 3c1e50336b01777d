/*
 * Defines the tree's root unit, built through UnitBase with the root unit type.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.voron.module.models.tree;

internal partial class Root : UnitBase
{
    /// <summary>
    /// Holds one pair of connection state names and is rebuilt on each read.
    /// </summary>
    private static string[][] _binds => new[]
    {
        new[] { "CONNECTED", "DISCONNECTED"},
    };

    internal Root(string uid, string name, ISettings settings)
        : base(uid, "AX_VORON_ROOT", name, settings, UnitType.Root, _binds)
    {
    }
}
