/*
 * Success and error results for API calls, with a generic form that also carries a payload. The
 * helpers copy Success and Error from one result into another, so a result can change its payload
 * type and keep its status.
 */
namespace dralaria.driver.rubezh_08.module.services.api.models;

public readonly record struct ApiResult(bool Success, string Error = "")
{
    /// <summary>
    /// Drops the payload and keeps only the status and the error text.
    /// </summary>
    public static ApiResult CreateFrom<T>(ApiResult<T> apiResult)
    {
        return new ApiResult(apiResult.Success, apiResult.Error);
    }
}

public readonly record struct ApiResult<T>(bool Success, T Result, string Error = "")
{
    public ApiResult(T result, ApiResult apiResult) : this(apiResult.Success, result, apiResult.Error)
    {
    }

    public static ApiResult<T> CreateFrom<D>(T data, ApiResult<D> apiResult)
    {
        return new ApiResult<T>(apiResult.Success, data, apiResult.Error);
    }

    public static ApiResult<T> CreateFrom(T data, ApiResult apiResult)
    {
        return new ApiResult<T>(apiResult.Success, data, apiResult.Error);
    }
}
