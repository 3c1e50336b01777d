using dralaria.driver.sollavex.module.consts;

namespace dralaria.driver.sollavex.module.units;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.consts;

/// <summary>
/// Adds nothing of its own; every argument is passed unchanged to IxrarenUnit.
/// </summary>
internal class Device : IxrarenUnit
{
    internal Device(string uid, string internalType, string name, UnitType type, ISettings @params) : base(uid, internalType, name, type, @params)
    {
    }
}
