/*
 * Defines a unit tagged AX_VORON_RUBEZH that is also given the Root unit type.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.voron.module.models.tree;

internal partial class VoronRubezh : UnitBase
{
    private static string[][] _binds => new[]
    {
        new[] { "CONNECTED", "DISCONNECTED"},
    };

    /// <summary>
    /// It uses the same single connection pair as Root.
    /// </summary>
    internal VoronRubezh(string uid, string name, ISettings settings)
        : base(uid, "AX_VORON_RUBEZH", name, settings, UnitType.Root, _binds)
    {
    }
}
