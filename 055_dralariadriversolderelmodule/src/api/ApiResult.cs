using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.utils;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json.Linq;

namespace dralaria.driver.solderel.module.api;

/// <summary>
/// The outcome of a call that carries no value; new ApiResult() is a success.
/// </summary>
public record struct ApiResult(bool Success = true, string Error = "", int ErrorCode = 0) : IApiResult
{
	public ApiResult() : this(true) { }
}

public record struct ApiResult<T>(T Result, bool Success = true, string Error = "", int ErrorCode = 0) : IApiResult<T>
{
	/// <summary>
	/// Copies success, error and code from another result, so only the payload type changes.
	/// </summary>
	public ApiResult(T result, IApiResult apiResult) : this(result, apiResult.Success, apiResult.Error, apiResult.ErrorCode) { }
	public ApiResult(T result) : this(result, new ApiResult()) { }

	/// <summary>
	/// Reads an answer of the web service, {"Result": ..., "ErrorCode": N, "Error": "..."}. A failed
	/// HTTP status or a non-zero ErrorCode is a failure, described by the answer's Error or, without
	/// one, by the localized text of its code.
	/// </summary>
	public static ApiResult<T> Deserialize(IStringLocalizer localizer, string contents, bool isSuccess)
	{
		var answer = JObject.Parse(contents);
		var errorCode = answer.Value<int?>("ErrorCode") ?? 0;
		var result = answer["Result"] is { Type: not JTokenType.Null } value ? value.ToObject<T>()! : default!;
		var success = isSuccess && errorCode == 0;
		return new ApiResult<T>(result, success, success ? "" : answer.Value<string>("Error") ?? localizer.GetLocalizedError(errorCode), errorCode);
	}
}
