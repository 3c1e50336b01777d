/*
 * Builds an ApiResult from a service call's success flag, result and optional error, preferring a
 * non-empty inner exception message over the description as error text, with code 0 on success and
 * -1 otherwise.
 */
namespace dralaria.driver.bolid.module;

using api;
using api.models;

internal static class OrionExtension
{
    internal static ApiResult<T> GetApiResult<T>(this IOrionPro _, bool success, T result, TServiceError? serviceError)
    {
        var errorDescription = !string.IsNullOrEmpty(serviceError?.InnerExceptionMessage)
            ? serviceError?.InnerExceptionMessage
            : serviceError?.Description;
        // A null result turns the call into a failure even when success was passed as true.
        success &= result != null;
        var error = success
            ? string.Empty
            : errorDescription ?? "Unknown reason";
        return new ApiResult<T>(
            result,
            success,
            error,
            success
                ? 0
                : -1);
    }
}
