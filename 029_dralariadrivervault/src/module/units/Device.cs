/*
 * Unit class the factory builds for VAULT_DEVICE controllers. It adds nothing and only hands its
 * arguments to IxrarenUnit.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.vault.module.units;

internal class Device : IxrarenUnit
{
    internal Device(
        string uid,
        string internalType,
        string name,
        UnitType type,
        ISettings @params
        ) : base(uid, internalType, name, type, @params)
    { }
}
