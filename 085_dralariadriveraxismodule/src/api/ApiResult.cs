/*
 * Result records holding a success flag, error text and code, and optionally a typed payload.
 */
namespace dralaria.driver.axis.module.api;

public record ApiResult(bool IsOK, string Error, int ErrorCode);
public record ApiResult<T>(bool IsOK, string Error, int ErrorCode, T Result);
