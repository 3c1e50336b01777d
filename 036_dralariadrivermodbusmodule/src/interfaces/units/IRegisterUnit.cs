/*
 * Register units combine a ushort address, a string Guid and a polling interval; the generic form
 * also exposes a typed value.
 */
namespace dralaria.driver.modbus.module.interfaces.units;

public interface IRegisterUnit : IAddressUnit<ushort>, IUniqueUnit
{
    uint PollingInterval { get; }
}

public interface IRegisterUnit<TData> : IRegisterUnit
{
    TData Value { get; }
}
