/*
 * Outcome of a service call: success flag, error text and error code.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

public interface IApiResult
{
    bool Success { get; }
    string Error { get; }
    int ErrorCode { get; }
}
