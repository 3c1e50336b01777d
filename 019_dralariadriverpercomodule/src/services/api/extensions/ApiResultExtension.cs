/*
 * Checks the error code of an awaited API call.
 */
using dralaria.driver.perco.module.services.api.models;

namespace dralaria.driver.perco.module.services.api.extensions;

internal static class ApiResultExtension
{
    internal static async Task<string> CheckResult(this Task<ApiResult> apiTaskResult, bool foutltIfError = false, CancellationToken token = default)
    {
        var apiResult = await apiTaskResult;

        // Throws only when the error code is nonzero and the flag is set. Otherwise it returns an
        // empty string, even on error.
        return apiResult.ErrorCode != 0 && foutltIfError
            ? throw new Exception()
            : "";
    }
}
