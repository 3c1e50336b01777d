/*
 * Builds a unit's hardware id from its serial and its hardware type number.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.transport;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.extensions;

internal static class SuPropertyExtensions
{
    internal static HardwareId GetHardwareId(this ISuUnit unit)
    {
        // The enum cast checks no range, so a type number with no enum member passes through
        // unchanged.
        return new HardwareId(unit.GetSerial(), (Protocol.RubegHardwareTypes)unit.GetHardwareType());
    }
}
