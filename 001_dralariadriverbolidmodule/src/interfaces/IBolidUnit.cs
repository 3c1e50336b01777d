/*
 * Adds a numeric BolidId and a type string to the general unit contract.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.bolid.module.interfaces;

public interface IBolidUnit : IUnit
{
    int BolidId { get; }
    string BolidType { get; }
}
