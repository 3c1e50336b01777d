/*
 * Result records for device calls, holding an OK flag, error text and an error code, with an
 * optional typed result. CheckResult awaits a result and can throw on failure.
 */
using dralaria.primitives;

namespace dralaria.driver.perco.module.api.api_result;
public record struct ApiResult (bool IsOK, string Error, int ErrorCode) {}

public record struct ApiResult<T>(bool IsOK, string Error, int ErrorCode, T Result) {}

internal static class ApiResultExtension {
    internal static async Task<string> CheckResult(this Task<ApiResult> apiTaskResult, bool foutltIfError = false, CancellationToken token = default) {
        // It throws only when the code is nonzero and the flag is set. In every other case it
        // returns an empty string, whatever Error holds.
        if (await apiTaskResult is ApiResult { ErrorCode: not 0 } && foutltIfError) {
            throw new Exception();
        }
        return "";
    }
}
