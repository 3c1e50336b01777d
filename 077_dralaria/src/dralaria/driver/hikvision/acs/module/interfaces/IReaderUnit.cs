/*
 * Extends numbered units with a Biometrical flag, so reader units also carry Number.
 */
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.hikvision.acs.module.interfaces;

internal interface IReaderUnit
    : INumberedUnit
{
    bool Biometrical { get; }
}
