/*
 * Declares an internal unit contract that extends IUnit with an integer Number.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.hikvision.acs.module.interfaces;

internal interface INumberedUnit
    : IUnit
{
    int Number { get; }
}
