/*
 * Value-type API call outcome: success flag plus error message and code.
 */
namespace dralaria.driver.peridect_plus.module.api.api_result;

public readonly record struct ApiResult(bool Success, string Error = "", int ErrorCode = 0);
