/*
 * Pairs a unit with its parent unit as one immutable value.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.services.api.models
{
    public readonly record struct ConfigOut(IUnit Parent, IUnit Unit);
}
