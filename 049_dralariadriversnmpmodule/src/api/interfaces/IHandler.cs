/*
 * Contract for a synchronous operation that returns no value, run by calling Handle.
 */
namespace dralaria.driver.snmp.module.api.interfaces;

public interface IHandler {
	void Handle();
}
