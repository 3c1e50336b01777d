/*
 * Pairs a configuration node with the parent unit it sits under.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.rubezh_08.module.services.api.models
{
    public readonly record struct ConfigIn(IUnit Parent, Config Config);
}
