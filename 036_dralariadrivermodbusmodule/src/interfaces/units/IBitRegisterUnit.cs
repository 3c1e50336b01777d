namespace dralaria.driver.modbus.module.interfaces.units;

/// <summary>
/// A one-bit register, read as ENABLED or DISABLED.
/// </summary>
public interface IBitRegisterUnit : IRegisterUnit<bool>
{
}

public interface ICoilUnit : IBitRegisterUnit
{
}

public interface IDiscreteInputUnit : IBitRegisterUnit
{
}
