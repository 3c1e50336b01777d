namespace dralaria.driver.sdk_orion.module.models;

/// <summary>
/// Represents the result of an API call, indicating whether it was successful or not, and containing an error message if applicable.
/// </summary>
public readonly record struct ApiResult(bool Success, string Error = "")
{
    /// <summary>
    /// Copies only the success flag and error text; the result value of the typed result is
    /// dropped.
    /// </summary>
    public static ApiResult CreateFrom<T>(ApiResult<T> apiResult)
    {
        return new ApiResult(apiResult.Success, apiResult.Error);
    }
}

/// <summary>
/// Represents the result of an API call, including the result data, indicating whether it was successful or not, and containing an error message if applicable.
/// </summary>
public readonly record struct ApiResult<T>(bool Success, T Result = default!, string Error = "")
{
    /// <summary>
    /// Pairs a new result value with the success flag and error of an untyped result.
    /// </summary>
    public ApiResult(T result, ApiResult apiResult)
        : this(apiResult.Success, result, apiResult.Error) { }
    
    /// <summary>
    /// Lets a typed result be rebuilt around different data while keeping the source's success flag
    /// and error text.
    /// </summary>
    public static ApiResult<T> CreateFrom<D>(T data, ApiResult<D> apiResult)
    {
        return new ApiResult<T>(apiResult.Success, data, apiResult.Error);
    }
    
    public static ApiResult<T> CreateFrom(T data, ApiResult apiResult)
    {
        return new ApiResult<T>(apiResult.Success, data, apiResult.Error);
    }
}
