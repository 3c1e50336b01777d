/*
 * Builds a unit from a parent uid, internal type, name, data map and optional parent, possibly
 * returning null.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.punktir_a.module.api.interfaces;

internal interface IUnitConstructor
{
    public ValueTask<IUnit?> Construct(string parentUid, string internalType, string name,
        IDictionary<string, object> data, IUnit? parent);
}
