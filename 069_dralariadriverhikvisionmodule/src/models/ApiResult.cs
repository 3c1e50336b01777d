/*
 * Success flag plus error text, optionally with data; CreateFrom keeps a generic result's flag and
 * error but drops its data.
 */
namespace dralaria.driver.hikvision.module.models;

public readonly record struct ApiResult(bool IsSuccess, string Error = "") {
    public static ApiResult CreateFrom<T>(ApiResult<T> apiResult) => new(apiResult.IsSuccess, apiResult.Error);
}

public readonly record struct ApiResult<T>(bool IsSuccess, T Data, string Error = "");
