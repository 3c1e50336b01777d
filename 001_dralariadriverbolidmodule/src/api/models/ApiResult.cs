/*
 * Results carry a success flag, error text and a numeric code; the generic form adds a value and
 * can take its status from any IApiResult.
 */
namespace dralaria.driver.bolid.module.api.models;

using dralaria.driver.bolid.module.api.interfaces;

public record struct ApiResult(
    bool Success,
    string Error,
    int ErrorCode = 0)
    : IApiResult
{
    /// <summary>
    /// new ApiResult() means success with empty error and code 0, and ApiResult&lt;T&gt;(T) builds
    /// on it; default(ApiResult) skips this constructor, giving Success false and Error null.
    /// </summary>
    public ApiResult()
        : this(true, "", 0)
    {

    }

    public ApiResult(IApiResult apiResult)
        : this(
            apiResult.Success,
            apiResult.Error,
            apiResult.ErrorCode)
    {

    }
};

public record struct ApiResult<T>(
    T Result, 
    bool Success = true, 
    string Error = "",
    int ErrorCode = 0) 
    : IApiResult<T>
{
    public ApiResult(T result, IApiResult apiResult)
        : this(
            result, 
            apiResult.Success, 
            apiResult.Error, 
            apiResult.ErrorCode)
    {

    }

    public ApiResult(T result)
        : this(
            result, 
            new ApiResult())
    {

    }
}
