/*
 * Extends the result contract with a typed payload beside the success and error details.
 */
namespace dralaria.driver.snmp.module.api.interfaces;

public interface IApiResult<T> : IApiResult {
    T Result { get; }
}
