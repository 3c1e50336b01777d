namespace dralaria.driver.solderel.module.interfaces;

/// <summary>
/// Reader unit with its controller id, a direction byte and a MAC address.
/// </summary>
public interface IReader : IBaseUnit
{
    int ControllerId { get; }
    byte Direction { get; }
    string Mac { get; }
}
