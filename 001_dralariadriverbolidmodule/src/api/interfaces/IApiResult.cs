/*
 * Result wrapper: Success, Error text and ErrorCode, plus a typed Result in the generic form.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.interfaces;
namespace dralaria.driver.bolid.module.api.interfaces;

public interface IApiResult
{
    bool Success { get; }
    string Error { get; }
    int ErrorCode { get; }
}
public interface IApiResult<T> : IApiResult
{
    T Result { get; }
}
