/*
 * Creates a unit of UnitType.Group that adds no states, actions or behaviour of its own.
 */
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.streletz.module.units;

internal class DeviceGroup : IxrarenUnit
{
    public DeviceGroup(string uid, string internalType, string name, ISettings settings)
        : base(uid, internalType, name, UnitType.Group, settings)
    {
    }
}
