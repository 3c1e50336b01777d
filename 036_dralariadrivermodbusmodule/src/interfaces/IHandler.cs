/*
 * Synchronous handler contract with no result value.
 */
namespace dralaria.driver.modbus.module.interfaces;

public interface IHandler
{
    void Handle();
}
