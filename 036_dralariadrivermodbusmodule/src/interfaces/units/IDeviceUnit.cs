/*
 * Byte-addressed unique unit with one count per register area: coils, discrete inputs, inputs and
 * holdings.
 */
namespace dralaria.driver.modbus.module.interfaces.units;

public interface IDeviceUnit : IAddressUnit<byte>, IUniqueUnit
{
    ushort CoilCount { get; }
    ushort DiscreteInputCount { get; }
    ushort InputCount { get; }
    ushort HoldingCount { get; }
}
