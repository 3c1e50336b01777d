namespace dralaria.driver.modbus.module.interfaces.units;

/// <summary>
/// A 16-bit register, or two, read as a number by its interpretation; its value is kept as text and
/// its bounds give NORMAL or ALARM.
/// </summary>
public interface IInterpretationRegisterUnit : IRegisterUnit<string>, IInterpretable, IBoundedNumber
{
}

public interface IInputUnit : IInterpretationRegisterUnit
{
}

public interface IHoldingUnit : IInterpretationRegisterUnit
{
}
