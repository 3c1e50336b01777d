/*
 * Synchronous handler contract returning one value of type T.
 */
namespace dralaria.driver.modbus.module.interfaces;

public interface IHandler<T>
{
    T Handle();
}
