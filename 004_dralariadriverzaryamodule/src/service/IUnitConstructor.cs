/*
 * Declares an asynchronous factory that builds an IUnit from its type, name and data, optionally
 * under a parent.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.zarya.module.service;

internal interface IUnitConstructor
{
    ValueTask<IUnit> Construct(string parentUid, string internalType, string name, IDictionary<string, object> data, IUnit? parent);
}
