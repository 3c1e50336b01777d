/*
 * Result wrappers pairing a success flag with optional data, error text and error code.
 */
namespace dralaria.driver.opc.da.module.api;

public readonly record struct ApiResult<T>(
    bool Success,
    T Data,
    string Error = "",
    int ErrorCode = 0
);

public readonly record struct ApiResult(bool Success, string Error = "", int ErrorCode = 0);
