/*
 * Input or output unit with a MAC address.
 */
namespace dralaria.driver.solderel.module.interfaces;

public interface IIO : IBaseUnit
{
    string Mac { get; }
}
