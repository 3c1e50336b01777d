/*
 * Exposes a unit's IntervalType, Alarm or Normal.
 */
using dralaria.driver.modbus.module.consts;

namespace dralaria.driver.modbus.module.interfaces.units;

public interface IInterval
{
    IntervalType IntervalType { get; }
}
