namespace dralaria.driver.peridect_plus.module.interfaces;

/// <summary>
/// An input that is armed, disarmed and reset on its own: the plain inputs and the LIP inputs.
/// </summary>
public interface IBaseInput: IBaseUnit
{
}
