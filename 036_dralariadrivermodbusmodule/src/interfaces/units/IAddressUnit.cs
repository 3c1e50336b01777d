/*
 * Unit carrying an address of generic type; IDeviceUnit fixes it as a byte.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.modbus.module.interfaces.units;

public interface IAddressUnit<T> : IUnit
{
    T Address { get; }
}
