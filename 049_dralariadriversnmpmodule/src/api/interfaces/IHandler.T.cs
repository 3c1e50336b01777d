/*
 * Contract for a synchronous operation that returns a value of type T.
 */
namespace dralaria.driver.snmp.module.api.interfaces;

public interface IHandler<T> {
	T Handle();
}
