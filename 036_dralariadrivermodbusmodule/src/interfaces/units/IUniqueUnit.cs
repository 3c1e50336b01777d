/*
 * Extends IUnit from the primitives package with a string Guid property.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.modbus.module.interfaces.units;

public interface IUniqueUnit : IUnit
{
    string Guid { get; }
}
