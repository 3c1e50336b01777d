/*
 * Joins IUnit, IIxrarenModel and IMutableNode<IUnit>, and adds only an integer Address.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.peridect_plus.module.interfaces;

public interface IBaseUnit: IUnit, IIxrarenModel, IMutableNode<IUnit>
{
    int Address { get; }
}
