/*
 * Result contract reporting success, plus an error message and a numeric error code.
 */
namespace dralaria.driver.snmp.module.api.interfaces;

public interface IApiResult { 
    bool Success { get; }
    string Error { get; }

    int ErrorCode { get; }
}
