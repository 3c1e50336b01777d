using dralaria.driver.solderel.module.api.interfaces;

namespace dralaria.driver.solderel.module.api;

public record struct ApiResult<T>(T Result, bool Success = true, string Error = "", int ErrorCode = 0) : IApiResult<T>
{
	/// <summary>
	/// Copies success, error and code from another result, so only the payload type changes.
	/// </summary>
	public ApiResult(T result, IApiResult apiResult) : this(result, apiResult.Success, apiResult.Error, apiResult.ErrorCode) { }
	public ApiResult(T result) : this(result, new ApiResult()) { }
}
